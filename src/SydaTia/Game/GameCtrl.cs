using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Mows the mission's grass: each cut pays the income effect in coins and one experience point;
    /// when no grass is left the mission ends and the reward box opens.
    /// </summary>
    public class GameCtrl : TMonoSingleton<GameCtrl>
    {
        public bool IsCanUpdate;
        private int m_WeaponId;
        private int m_GrassCount;
        private float m_CutTime;

        /// <summary>The weapon in play.</summary>
        public int weaponId
        {
            get { return m_WeaponId; }
        }

        public void CreatGrass()
        {
            TDMission mission = TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum());
            m_GrassCount = mission.allGrassCount * mission.pliesNumber;
            m_CutTime = 0;
        }

        public void ChangeWeapen(int id)
        {
            m_WeaponId = id;
        }

        private void Update()
        {
            if (!IsCanUpdate)
            {
                return;
            }
            AttributeDataMgr attribute = TMonoSingleton<AttributeDataMgr>.S;
            // Cuts per second: attack frequency times speed.
            m_CutTime += attribute.GetTypeEffect("AttackFreq") * attribute.GetTypeEffect("Speed") * Time.deltaTime;
            while (m_CutTime >= 1 && m_GrassCount > 0)
            {
                m_CutTime -= 1;
                CutGrass(attribute);
            }
            if (m_GrassCount <= 0)
            {
                Log.i("Mission " + DataClassHandler<GameData>.data.GetCurMissionNum() + " end");
                IsCanUpdate = false;
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.BoxShowPanel);
            }
        }

        private void CutGrass(AttributeDataMgr attribute)
        {
            m_GrassCount--;
            float coins = attribute.GetIncomeEffect();
            if (RandomHelper.Range(0, 100) < attribute.GetTypeEffect("Crit"))
            {
                coins *= 2;
            }
            // A running skill still has cold time left.
            foreach (SkillData skill in DataClassHandler<GameData>.data.GetSkillDataList())
            {
                if (skill.GetColdTime() > 0)
                {
                    coins *= skill.GetData().effect;
                }
            }
            PlayerInfoMgr.AddCoins(new BigInteger((long)coins));
            DataClassHandler<GameData>.data.AddExpCount(1);
            TSingleton<EventSystem>.S.Send<EventID>(EventID.OnEXPAdd);
        }
    }
}
