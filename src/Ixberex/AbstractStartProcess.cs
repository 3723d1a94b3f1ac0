/*
 * Runs a start-up sequence as a module. On awake the subclass appends its ExecuteNodes, and each
 * update drives the current node, moving on as soon as a node reports isFinish. The event fires
 * once, when the list is exhausted; later updates return at once.
 */
using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Runs its nodes one after another, then reports that it has finished.
    /// </summary>
    public abstract class AbstractStartProcess : AbstractModule
    {
        private readonly List<ExecuteNode> m_Nodes = new List<ExecuteNode>();
        /// <summary>
        /// The index of the node in progress; m_Begun tells whether its OnBegin has already run.
        /// </summary>
        private int m_Index;
        private bool m_Begun;
        private bool m_Finish;

        public event Action onProcessFinish;

        protected abstract void InitExechuteContainer();

        protected void Append(ExecuteNode node)
        {
            m_Nodes.Add(node);
        }

        protected override void OnComAwake()
        {
            InitExechuteContainer();
        }

        protected override void OnComUpdate()
        {
            if (m_Finish)
            {
                return;
            }
            // Finished nodes are passed in the same update; an unfinished one stops the loop until
            // the next update. For example, take node A, which finishes in OnBegin, and node B,
            // which needs two OnExecute calls. Update 1 begins A and then B, update 2 executes B,
            // and update 3 executes B again and fires the event.
            while (m_Index < m_Nodes.Count)
            {
                ExecuteNode node = m_Nodes[m_Index];
                if (!m_Begun)
                {
                    m_Begun = true;
                    node.OnBegin();
                }
                else
                {
                    node.OnExecute();
                }
                if (!node.isFinish)
                {
                    return;
                }
                m_Index++;
                m_Begun = false;
            }
            // An empty node list finishes on the first update.
            m_Finish = true;
            Log.i("Start process finished");
            if (onProcessFinish != null)
            {
                onProcessFinish();
            }
        }
    }
}
