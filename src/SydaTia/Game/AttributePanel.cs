/*
 * A panel that lists attributes, showing only those unlocked by the level of the entry before
 * them. It rebuilds its filtered list on open and whenever AttributeDataMgr raises an income,
 * speed or crit update while the panel is enabled. The list view then draws each row through
 * OnCellRender.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class AttributePanel : AbstractPanel
    {
        [SerializeField] USimpleListView m_ListView;
        [SerializeField] private Button m_closeButton;
        List<AttributeData> m_AttributeViewList;

        void OnEnable()
        {
            //事件绑定
            TMonoSingleton<AttributeDataMgr>.S.On_IncomeUpdateEvent += UpdateListView;
            TMonoSingleton<AttributeDataMgr>.S.On_SpeedUpdateEvent += UpdateListView;
            TMonoSingleton<AttributeDataMgr>.S.On_CritUpdateEvent += UpdateListView;
        }

        void OnDisable()
        {
            //事件解绑
            TMonoSingleton<AttributeDataMgr>.S.On_IncomeUpdateEvent -= UpdateListView;
            TMonoSingleton<AttributeDataMgr>.S.On_SpeedUpdateEvent -= UpdateListView;
            TMonoSingleton<AttributeDataMgr>.S.On_CritUpdateEvent -= UpdateListView;
        }
        protected override void OnUIInit()
        {
            m_ListView.SetCellRenderer(OnCellRender);
            m_closeButton.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnOpen()
        {
            // This compares references. The cache is always its own List instance, so when game
            // data returns a non-null list the check passes and the list is rebuilt.
            if(m_AttributeViewList != DataClassHandler<GameData>.data.GetAttributeDataList())
            {
                UpdateListView();
            }
        }

        void OnCellRender(Transform root, int index)
        {
            AttributeListCell cell = root.GetComponent<AttributeListCell>();
            // The index points into the filtered cache, not the raw game-data list.
            cell.SetData(m_AttributeViewList[index], null);
        }

        private void UpdateListView()
        {
            List<AttributeData> attrList = DataClassHandler<GameData>.data.GetAttributeDataList();
            if (m_AttributeViewList == null)
            {
                m_AttributeViewList = new List<AttributeData>();
            }
            m_AttributeViewList.Clear();
            // Entry 0 is always shown, so attrList must not be empty. Entry i is added only when
            // entry i-1's level is at least i's unlockLevel. For example, with levels [3, 0] and
            // unlockLevel 2 for entry 1, entry 1 is shown. A hidden entry still counts as the
            // previous entry for the one after it.
            m_AttributeViewList.Add(attrList[0]);
            for (int i = 1; i < attrList.Count; i++)
            {
                if (attrList[i - 1].GetLevel() >= attrList[i].GetData().unlockLevel)
                {
                    m_AttributeViewList.Add(attrList[i]);
                }
            }

            // Setting the count makes the list view render that many cells through OnCellRender.
            m_ListView.SetDataCount(m_AttributeViewList.Count);
        }
    }

}
