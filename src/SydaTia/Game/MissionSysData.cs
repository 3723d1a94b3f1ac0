/*
 * Save record holding one mission counter that starts at 0. Init resets it through
 * InitWithEmptyData, and the constructor hooks the shared dirty recorder so SetDataDirty reaches
 * it.
 */
namespace SydaTia.Game
{
    using UnityEngine;
    using Ixberex;
    /// <summary>
    /// mission game data
    /// </summary>
    public class MissionSysData : IDataClass
    {
        public int CurMissionNumber = 0;
        public MissionSysData()
        {
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }

        public void Init()
        {
            InitWithEmptyData();
        }

        public override void InitWithEmptyData()
        {
            CurMissionNumber = 0;
            SetDataDirty();
        }

        public int GetCurMissionNumber()
        {
            return CurMissionNumber;
        }
    }
}
