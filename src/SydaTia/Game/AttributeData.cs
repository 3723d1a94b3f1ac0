/*
 * Saved state for one attribute row: table id, level and an unlock flag. SetData seeds it from a
 * table row, the mutators change one field and call SetDataDirty, and GetData looks the row back
 * up by id.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
    public class AttributeData: IDataClass
    {
        public int m_id = 0;
        public int m_Level = 0;
        public int m_IsOnlock = 0;
        public override void InitWithEmptyData()
        {
            
        }
        public TDAttribute GetData()
        {
            return TDAttributeTable.GetData(m_id);
        }
        public void SetData(TDAttribute tdData)
        {
            // A fresh attribute starts at level 1, and AddLevel counts up from there.
            m_Level = 1;
            m_id = tdData.id;
            m_IsOnlock = tdData.unlockStart;
            SetDataDirty();
        }
        public int GetIsUnlock()
        {
            return m_IsOnlock;
        }
        public void SetIsUnlock()
        {
            m_IsOnlock = 1;
            SetDataDirty();
        }
        public int GetId()
        {
            return m_id;
        }
        public int GetLevel()
        {
            return m_Level;
        }
        public void AddLevel()
        {
            m_Level += 1;
            SetDataDirty();
        }
    }//end class
}//end namespace
