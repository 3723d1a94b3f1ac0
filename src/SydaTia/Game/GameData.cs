/*
 * Player save record holding coin, total-earned and experience balances, per-row skill, attribute
 * and weapon states, mission and guide counters, and ad flags. Each balance lives in a private
 * BigInteger that is mirrored into a public string on every change, and the getters rebuild a null
 * BigInteger from its string. Every mutator calls SetDataDirty, so the PlayerInfoMgr recorder
 * registered in the constructor sees the change. InitWithEmptyData builds the per-row lists from
 * the TD tables and resets the counters, but keeps any existing balance strings.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;


namespace SydaTia.Game
{
    public class GameData : IDataClass
    {
        //货币
        //当前赚钱
        private BigInteger m_GoldCount;
        //经验值
        private BigInteger m_EXPCount;
        //总赚钱
        private BigInteger m_GoldTotalCount;
        //副武器技能
        public SkillData m_SkillData;
        /// <summary>
        /// One SkillData per TDSkill row in table order, so index i matches
        /// TDSkillTable.dataList[i]; BoxShowPanel unlocks entries 0 to 2 by index.
        /// </summary>
        public List<SkillData> m_SkillDataList;

        //属性buff
        public AttributeData m_AttributeData;
        /// <summary>
        /// Attributes and weapons use the same row-ordered layout, and after InitWithEmptyData
        /// m_AttributeData refers to the last entry built, if any.
        /// </summary>
        public List<AttributeData> m_AttributeDataList;

        public WeaponData m_WeaponData;
        public List<WeaponData> m_WeaponDataList;
        //武器
        public int m_WeaponId;
        //当前层数
        public int m_PlayerLevel;
        //货币字符串
        public string strCoins;
        //总货币字符串
        public string totalCoins;
        //经验字符串
        public string strExp;
        //最后游戏时间
        public string lastPlayTimeString;
        //所在关卡
        public int MissionCount;
        //已获得三星评价
        public int m_IsStarGrade;
        //已解锁指南
        public int m_IsOnlockGudie;
        //视频广告次数
        public int m_WatchCont;
        //第一次技能免费

        public int m_FirstFreeADSkill;
        //技能CD
        public List<int> m_InCDSkillList;
        //指南次数
        public int GuidCount;
        /// <summary>
        /// Registering the shared recorder here lets every later SetDataDirty reach
        /// PlayerInfoMgr.dataDirtyRecorder.
        /// </summary>
        public GameData()
        {
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }

        /// <summary>
        /// Non-empty strCoins, totalCoins and strExp are kept, so ResetData zeroes missions, guides
        /// and ad counters but leaves the balances; empty strings become "0". lastPlayTimeString
        /// restarts at "0" on every call.
        /// </summary>
        public override void InitWithEmptyData()
        {
            if (string.IsNullOrEmpty(strCoins))
            {
                strCoins = "0";
            }
            if (string.IsNullOrEmpty(totalCoins))
            {
                totalCoins = "0";
            }
            lastPlayTimeString = "0";
            // The balances are parsed from the kept or defaulted strings, so they match the values
            // held before a reset.
            m_GoldCount = new BigInteger(strCoins);
            m_GoldTotalCount = new BigInteger(totalCoins);

            if (string.IsNullOrEmpty(strExp))
            {
                strExp = "0";
            }
            m_EXPCount = new BigInteger(strExp);

            MissionCount = 0;
            GuidCount = 0;
            m_SkillDataList = new List<SkillData>();
            // Each call builds fresh lists, so every skill is locked again, while attributes and
            // weapons take their unlock state from the table rows.
            for (int i = 0; i < TDSkillTable.count; i++)
            {
                TDSkill sd = TDSkillTable.dataList[i];
                m_SkillData = new SkillData();
                m_SkillData.SetData(sd);
                m_SkillDataList.Add(m_SkillData);
            }

            m_AttributeDataList = new List<AttributeData>();
            for (int i = 0; i < TDAttributeTable.count; i++)
            {
                TDAttribute tD = TDAttributeTable.dataList[i];
                m_AttributeData = new AttributeData();
                m_AttributeData.SetData(tD);
                m_AttributeDataList.Add(m_AttributeData);
            }

            m_WeaponId = 0;
            m_WeaponDataList = new List<WeaponData>();
            for (int i = 0; i < TDWeaponTable.count; i++)
            {
                TDWeapon tdData = TDWeaponTable.dataList[i];
                m_WeaponData = new WeaponData();
                m_WeaponData.SetData(tdData);
                m_WeaponDataList.Add(m_WeaponData);
            }

            // The list starts empty, so GetInCDSkillList returns 0 after a reset.
            m_InCDSkillList = new List<int>();

            m_IsStarGrade = 0;
            m_IsOnlockGudie = 0;
            m_WatchCont = 0;
            m_FirstFreeADSkill = 0;
            // Player level starts at 1, while the mission and guide counters start at 0.
            m_PlayerLevel = 1;

            SetDataDirty();
        }



        public override void OnDataLoadFinish()
        {
           
        }

        public List<WeaponData> GetWeaponDataList()
        {
            return m_WeaponDataList;

        }

        /// <summary>
        /// 重置当前数据为初始状态
        /// </summary>
        public void ResetData()
        {
            InitWithEmptyData();
        }

        public int GetPlayerLevel()
        {
            return m_PlayerLevel;
        }

        public void AddPlayerLevel()
        {
            m_PlayerLevel += 1;
            SetDataDirty();     
        }

        public int GetWatchCont()
        {
            return m_WatchCont;
        }
        public void AddWatchCont()
        {
            m_WatchCont += 1;
            SetDataDirty();
        }

        /// <summary>
        /// 保存武器
        /// </summary>
        public int GetWeaponId()
        {
            return m_WeaponId; 
        }
        public void SetWeaponId(int id)
        {
            m_WeaponId = id;
            // The weapon is swapped in GameCtrl, and the ShowWeaponId event carries the id, before
            // the save is marked dirty.
            TMonoSingleton<GameCtrl>.S.ChangeWeapen(id);
            TSingleton<EventSystem>.S.Send<EventID>(EventID.ShowWeaponId, id);
            SetDataDirty();
            

        }

        /// <summary>
        /// 三星评价
        /// </summary>
        public int GetIsStarGrade()
        {
            return m_IsStarGrade;
        }
        public void SetIsStarGrade()
        {
            m_IsStarGrade = 1;
            SetDataDirty();
        }

        /// <summary>
        /// 指南开启
        /// </summary>
        public int GetIsOnlockGuide()
        {
            return m_IsOnlockGudie;
        }
        public void SetIsOnLockGuide()
        {
            // This increments on each call, so values above 1 occur.
            m_IsOnlockGudie += 1;
            SetDataDirty();
        }

        /// <summary>
        /// 获取 获取技能列表
        /// </summary>
        public List<SkillData> GetSkillDataList()
        {
            return m_SkillDataList;
        }
        /// <summary>
        /// 获取属性列表
        /// </summary>
        public List<AttributeData> GetAttributeDataList()
        {
            return m_AttributeDataList;
        }
        /// <summary>
        /// 获取（当前）关卡值
        /// </summary>
        public int GetCurMissionNum()
        {
            return MissionCount;
        }
        /// <summary>
        /// 获取指南次数
        /// </summary>
        public int GetGuidCount()
        {
            return GuidCount;
        }
        public int AddGuidCount()
        {
            GuidCount += 1;
            SetDataDirty();
            return GuidCount;
        }
        /// <summary>
        /// 增加 关卡值
        /// </summary>
        public int AddMissionNum()
        {
            // Returns the new count; starting from 0, the first call returns 1.
            MissionCount += 1;
            SetDataDirty();
            return MissionCount;
        }

        /// <summary>
        /// 获取 金币
        /// </summary>
        public BigInteger GetCoins()
        {
            // A null balance is rebuilt from strCoins, so the string is the source whenever the
            // private field is unset.
            if (m_GoldCount == null)
            {
                m_GoldCount = new BigInteger(strCoins);
            }
            return m_GoldCount;
        }
        /// <summary>
        /// 获取总 金币
        /// </summary>
        public BigInteger GetTotalCoins()
        {
            if (m_GoldTotalCount == null)
            {
                m_GoldTotalCount = new BigInteger(totalCoins);
            }
            return m_GoldTotalCount;
        }
        /// <summary>
        /// 增加总金币
        /// </summary>
        public void AddTotalCoins(BigInteger count)
        {
            if (m_GoldTotalCount == null)
            {
                m_GoldTotalCount = new BigInteger(totalCoins);
            }
            // The total counts earnings only: a count of zero or less, as spending passes, leaves it
            // as it is. AddGoldCount(-50) lowers coins by 50 and keeps the total.
            if (count <= 0)
            {
                return;
            }
            else
            {
                m_GoldTotalCount += count;
            }
            if (m_GoldTotalCount < 0)
            {
                m_GoldTotalCount = 0;
            }
            totalCoins = m_GoldTotalCount.ToString();
            SetDataDirty();
        }
        /// <summary>
        /// 增加 金币
        /// </summary>
        /// <param name="count"></param>
        public void AddGoldCount(BigInteger count)
        {
            if (m_GoldCount == null)
            {
                m_GoldCount = new BigInteger(strCoins);
            }
            // Clamped at zero: with 30 coins, AddGoldCount(-50) leaves 0 and strCoins becomes "0",
            // while the total is unchanged.
            m_GoldCount += count;
            if (m_GoldCount < 0)
            {
                m_GoldCount = 0;
            }
            strCoins = m_GoldCount.ToString();
            // The total receives the same count and keeps only earnings.
            AddTotalCoins(count);
            SetDataDirty();
        }
        /// <summary>
        /// 获取经验
        /// </summary>
        public BigInteger GetExpCount()
        {
            if (m_EXPCount == null)
            {
                m_EXPCount = new BigInteger(strExp);
            }
            return m_EXPCount;
        }
        /// <summary>
        /// 增加经验
        /// </summary>
        public void AddExpCount(BigInteger count)
        {
            if (m_EXPCount == null)
            {
                m_EXPCount = new BigInteger(strExp);
            }
            // Experience clamps at zero the same way, and strExp follows every change.
            m_EXPCount += count;
            if (m_EXPCount < 0)
            {
                m_EXPCount = 0;
            }
            strExp = m_EXPCount.ToString();
            SetDataDirty();
        }
        /// <summary>
        /// SET 经验
        /// </summary>
        public void SetExpCont(BigInteger count)
        {
            // Overwrites rather than adds; a negative count becomes 0.
            m_EXPCount = count;
            if (m_EXPCount < 0)
            {
                m_EXPCount = 0;
            }
            strExp = m_EXPCount.ToString();
            SetDataDirty();
        }

        /// <summary>
        /// 离线时间
        /// </summary>
        public void SetLastPlayTime(string time)
        {
            // Only a later time is kept: with "100" stored, passing "90" changes nothing. Both
            // strings must parse as long, and after InitWithEmptyData the stored "0" accepts any
            // positive time.
            if (long.Parse(time) > long.Parse(lastPlayTimeString))
            {
                lastPlayTimeString = time;
                SetDataDirty();
            }
        }

        /// <summary>
        /// 技能CD列表
        /// </summary>
        public int GetInCDSkillList()
        {
            // The list holds only 1s and serves as a counter, so its length is the value returned.
            return m_InCDSkillList.Count;
        }
        public void AddInCDSkillList()
        {
            m_InCDSkillList.Add(1);
            SetDataDirty();
        }
        public void RemvoeInCDSkillList()
        {
            int count = m_InCDSkillList.Count;
            // Removing from an empty list is skipped, but the record is still marked dirty.
            if (count > 0)
            {
                m_InCDSkillList.RemoveAt(count - 1);
            }
            SetDataDirty();
        }

        /// <summary>
        /// 技能免费广告
        /// </summary>
        public int GetIsFirstFreeADSkill()
        {
            return m_FirstFreeADSkill;
        }
        public void AddFirstFreeADSkill()
        {
            // Like the guide value, this counts calls rather than holding only 0 or 1.
            m_FirstFreeADSkill += 1;
            SetDataDirty();
        }

    }//end class
}//end namespace
