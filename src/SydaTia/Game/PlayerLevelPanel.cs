/*
 * Shows the player's level and progress toward the next level, and lets the player level up once
 * enough experience is stored. UI init subscribes to the experience-added event, and OnDestroy
 * removes that subscription. Each refresh compares stored experience with the cost for the current
 * level: below the cost, the slider shows the fraction and the button is disabled; otherwise the
 * button is enabled. A level-up opens the reward panel, keeps the surplus experience, raises the
 * level and refreshes the view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// 玩家等级面板
    /// </summary>
    public class PlayerLevelPanel : AbstractPanel
    {
        //玩家等级Text
        [SerializeField]
        private Text m_PlayerLevelText;

        //玩家经验Slider
        [SerializeField]
        private Slider m_ExpSlider;

        //提升等级Btn
        [SerializeField]
        private Button m_GradeLevelBtn;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnEXPAdd, UpdatePlayerExpUI);
            m_GradeLevelBtn.onClick.AddListener(UpdatePlayerLevel);
        }

        private void OnDestroy()
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnEXPAdd, UpdatePlayerExpUI);
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            // Opening refreshes the view at once, without waiting for an experience event; the
            // arguments are placeholders.
            UpdatePlayerExpUI(0, null);
        }

        public int GetPlayerLevel()
        {
            return DataClassHandler<GameData>.data.GetPlayerLevel();
        }

        public BigInteger GetUpgradeExp()
        {
            // Levels below 10 read the cost from the table; from 10 up it grows by 7290 per level,
            // e.g. level 10 gives 40*729 = 29160 and level 12 gives (20+40)*729 = 43740.
            if(GetPlayerLevel() < 10)
            {
                return new BigInteger(TDPlayerExpTable.GetData(GetPlayerLevel()).upgradeExp);
            }
            else
            {
                return (10 * (GetPlayerLevel() - 10) + 40) * 729;
            }
        }

        /// <summary>
        /// The (key, param) signature matches the event callback; both arguments are ignored.
        /// </summary>
        private void UpdatePlayerExpUI(int key, object[] param)
        {
            m_PlayerLevelText.text = "LV." + GetPlayerLevel();

            if (PlayerInfoMgr.playerExp < GetUpgradeExp())
            {
                // The BigInteger values are turned into floats through their strings; since exp is
                // below the cost here, the ratio stays below 1.
                float _per = float.Parse(PlayerInfoMgr.playerExp.ToString()) / float.Parse(GetUpgradeExp().ToString());
                m_ExpSlider.value = _per;
                //置灰升级等级按钮
                m_GradeLevelBtn.interactable = false;
            }
            else
            {
                //震动升级等级按钮
                if(GetPlayerLevel() == 1 && m_GradeLevelBtn.transform.localScale == Vector3.one)
                {
                    // The pulse runs only at level 1 and only while the scale is exactly one, so
                    // repeated refreshes during a pulse do not stack new tweens.
                    m_GradeLevelBtn.transform.DOScale(1.1f, 0.1f).OnComplete(()=> 
                    {
                        m_GradeLevelBtn.transform.DOScale(1.0f, 0.1f);
                    });
                }

                m_GradeLevelBtn.interactable = true;
                m_ExpSlider.value = 1;
            }
        }

        private void UpdatePlayerLevel()
        {
            //打开升级奖励面板
            if(GetPlayerLevel() < 12)
            {
                // Levels below 12 pass the table's reward type; levels 10 and 11 therefore use the
                // table here even though their cost comes from the formula.
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LevelUpPanel, TDPlayerExpTable.GetData(GetPlayerLevel()).rewardType);
            }
            else
            {
                //打开升级奖励面板
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LevelUpPanel, 0);
            }
            
            //清除升级消耗的经验值

            BigInteger v = PlayerInfoMgr.playerExp - GetUpgradeExp();
            // The surplus is computed with the cost of the current level, so it must happen before
            // AddPlayerLevel raises the level.
            DataClassHandler<GameData>.data.SetExpCont(v);

            //等级数据+1
            DataClassHandler<GameData>.data.AddPlayerLevel();

            //更新玩家等级和Exp经验值UI
            UpdatePlayerExpUI(0, null);

            // Reports the level after the increment.
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("RankNum", DataClassHandler<GameData>.data.GetPlayerLevel().ToString());
        }

    }
}
