using System;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// A scrolling list whose cells are filled by a renderer, given the cell and its row.
    /// </summary>
    public abstract class IUListView : MonoBehaviour
    {
        [SerializeField]
        protected ScrollRect m_ScrollRect;
        protected Action<Transform, int> m_CellRenderer;
        protected int m_DataCount;

        public void SetCellRenderer(Action<Transform, int> renderer)
        {
            m_CellRenderer = renderer;
        }

        public abstract void SetDataCount(int count);

        /// <summary>The part of the scroll that one cell takes.</summary>
        public float cellPrecent
        {
            get { return m_DataCount > 1 ? 1f / (m_DataCount - 1) : 0; }
        }

        public void MoveToTarget(int index)
        {
            m_ScrollRect.horizontalNormalizedPosition = index * cellPrecent;
        }

        public void MoveByIndex(int index)
        {
            m_ScrollRect.DoScrollHorizontal(index * cellPrecent, 0.25f);
        }
    }
}
