/*
 * Starts the game: Awake registers the panels and shows the logo, Start adds the start process,
 * and when that finishes the logo closes, the player data is made and mowing begins. It also runs
 * the added modules every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The start: shows the logo, runs the start process, then loads the player and opens the game.
    /// </summary>
    public class GameMgr : TMonoSingleton<GameMgr>
    {
        private readonly List<AbstractModule> m_Modules = new List<AbstractModule>();
        private PlayerInfoMgr m_PlayerInfoMgr;

        /// <summary>
        /// Awakens each module as it is added; Update then drives it.
        /// </summary>
        public T AddCom<T>() where T : AbstractModule, new()
        {
            T com = new T();
            m_Modules.Add(com);
            com.AwakeCom();
            return com;
        }

        private void Awake()
        {
            // Adds FunctionDelegate, which ProcessFunction subscribes to.
            gameObject.AddComponent<FunctionDelegate>();
            UIDataModule.RegisterStaticPanel();
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LogoPanel);
        }

        private void Start()
        {
            AddCom<StartProcessModule>().onProcessFinish += OnStartProcessFinish;
        }

        private void Update()
        {
            // A copy, so a module added during an update waits for the next frame.
            foreach (AbstractModule com in m_Modules.ToArray())
            {
                com.UpdateCom();
            }
        }

        private void OnStartProcessFinish()
        {
            TMonoSingleton<UIMgr>.S.ClosePanel(UIID.LogoPanel);
            m_PlayerInfoMgr = new PlayerInfoMgr();
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GamingPanel);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PlayerLevelPanel);
            TMonoSingleton<GameCtrl>.S.ChangeWeapen(DataClassHandler<GameData>.data.GetWeaponId());
            TMonoSingleton<GameCtrl>.S.CreatGrass();
            // Set last, after the grass exists, so that GameCtrl's Update starts mowing.
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = true;
        }

        private void OnApplicationQuit()
        {
            // Made only in OnStartProcessFinish, so quitting saves only once start-up has
            // finished.
            if (m_PlayerInfoMgr != null)
            {
                m_PlayerInfoMgr.Save();
            }
        }
    }
}
