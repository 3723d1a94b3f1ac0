/*
 * Saved state of one weapon: id, unlock flag, and a counter that AddADCount raises by one. Unlike
 * skills, SetData copies the unlock flag from the table's unlockStart.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{ 
    public class WeaponData : IDataClass
    {
        public int m_id;
        public int m_isOnlock;
        public int m_ADcount;
        public WeaponData()
        {
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

        }
        public int GetId()
        {
            return m_id;
        }
        public TDWeapon GetData()
        {
            return TDWeaponTable.GetData(m_id);
        }
        public void SetData(TDWeapon tD)
        {
            m_id = tD.id;
            m_isOnlock = tD.unlockStart;
            m_ADcount = 0;
            SetDataDirty();
        }
        public int GetIsOnlock()
        {
            return m_isOnlock;
        }
        public void SetIsOnlock()
        {
            m_isOnlock = 1;
            // The WeaponOnlocl event carries this weapon's id and is sent before the record is
            // marked dirty.
            TSingleton<EventSystem>.S.Send<EventID>(EventID.WeaponOnlocl, GetId());
            SetDataDirty();
        }
        public int GetACount()
        {
            return m_ADcount;
        }
        public void AddADCount()
        {
            m_ADcount += 1;
            SetDataDirty();
        }
    }
}
