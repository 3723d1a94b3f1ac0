/*
 * Grows the cells to the largest count asked for and never shrinks them; rows past the count are
 * hidden. With 5 cells and a count of 3, rows 0 to 2 are shown and rendered, and rows 3 and 4
 * hidden.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Keeps one cell per row, made from its cell template, and renders each.
    /// </summary>
    public class USimpleListView : IUListView
    {
        [SerializeField]
        private GameObject m_CellTemplate;
        [SerializeField]
        private Transform m_Content;
        private readonly List<GameObject> m_Cells = new List<GameObject>();

        public override void SetDataCount(int count)
        {
            m_DataCount = count;
            // Hidden first, so the copies start hidden until the loop below shows them.
            m_CellTemplate.SetActive(false);
            while (m_Cells.Count < count)
            {
                m_Cells.Add(Instantiate(m_CellTemplate, m_Content));
            }
            for (int i = 0; i < m_Cells.Count; i++)
            {
                m_Cells[i].SetActive(i < count);
                if (i < count && m_CellRenderer != null)
                {
                    m_CellRenderer(m_Cells[i].transform, i);
                }
            }
        }
    }
}
