/*
 * Saved state of one skill: id, unlock flag, cooldown kept as a string, and a first-free flag.
 * SetData ties it to a TDSkill row and clears all three states, so every skill starts locked
 * regardless of the table.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class SkillData : IDataClass
    {
        public int m_id;
        public int m_isOnlock;
        public string m_coldTime;
        public int m_isFirstFree;
        public SkillData()
        {
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }
        public int GetId()
        {
            return m_id;
        }
        public TDSkill GetData()
        {
            return TDSkillTable.GetData(m_id);
        }
        public void SetData(TDSkill tD)
        {
            m_id = tD.id;
            m_isOnlock = 0 ;
            m_coldTime = "0";
            m_isFirstFree = 0;
            SetDataDirty();
        }
        //第一次免费
        public int GetFirstFree()
        {
            return m_isFirstFree;
        }
        public void SetFirstFree()
        {
            m_isFirstFree = 1;
            SetDataDirty();
        }
        //技能解锁
        public int GetIsOnlock()
        {
            return m_isOnlock;
        }
        public void SetIsOnlock()
        {
            m_isOnlock = 1;
            SetDataDirty();
            // The SkillOnlock event goes out after the change is marked dirty, so listeners read
            // the unlocked state.
            TSingleton<EventSystem>.S.Send<EventID>(EventID.SkillOnlock);
        }
        //技能CD
        public float GetColdTime()
        {
            // The cooldown round-trips through text: SetColdTime(2.5f) stores "2.5" and this
            // parses it back.
            return float.Parse(m_coldTime);
        }
        public void SetColdTime(float time)
        {
            m_coldTime = time.ToString();
            SetDataDirty();
        }
    }
}
