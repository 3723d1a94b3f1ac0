/*
 * Start-up step that attaches the table module in OnBegin. On each OnExecute it copies that
 * module's load flag, so it finishes only once the module reports loading done.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class LoadTableNode : ExecuteNode
    {
        private TableModule m_TableModule = null;
        public LoadTableNode()
        {

        }

        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + this.GetType().Name);
            m_TableModule = GameMgr.S.AddCom<TableModule>();

        }
        public override void OnExecute()
        {
            isFinish = m_TableModule.isTableLoadFinish;

        }
    }
}
