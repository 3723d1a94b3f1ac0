/*
 * Keeps three lists: open panels, hidden cached ones, and opens waiting for the next Update.
 * OpenPanel finds or builds a panel and queues it; Update shows each queued panel and calls DoOpen
 * with its arguments; ClosePanel takes a panel off the open list and caches or destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Creates panels from their layouts under the UI root and opens them at the next frame, as
    /// the engine's asynchronous load does.
    /// </summary>
    public class UIMgr : TMonoSingleton<UIMgr>
    {
        private Transform m_Root;
        private readonly List<AbstractPanel> m_OpenPanels = new List<AbstractPanel>();
        private readonly List<AbstractPanel> m_CachePanels = new List<AbstractPanel>();
        private readonly List<KeyValuePair<AbstractPanel, object[]>> m_ToOpen = new List<KeyValuePair<AbstractPanel, object[]>>();

        /// <summary>
        /// Builds the root once, kept across scene loads, with a camera tagged UICamera under it;
        /// panels are made as its children.
        /// </summary>
        private void Awake()
        {
            GameObject root = new GameObject("UIRoot");
            DontDestroyOnLoad(root);
            m_Root = root.transform;
            GameObject uiCamera = new GameObject("UICamera");
            uiCamera.tag = "UICamera";
            uiCamera.AddComponent<Camera>();
            uiCamera.transform.SetParent(m_Root);
        }

        /// <summary>The last opened panel that is still open.</summary>
        public AbstractPanel topPanel
        {
            get
            {
                // Searches from the end, skipping hidden panels, so a panel created this frame,
                // still hidden until Update opens it, is not yet the top.
                for (int i = m_OpenPanels.Count - 1; i >= 0; i--)
                {
                    if (m_OpenPanels[i].gameObject.activeSelf)
                    {
                        return m_OpenPanels[i];
                    }
                }
                return null;
            }
        }

        public void OpenPanel<T>(T uiID, params object[] args) where T : IConvertible
        {
            PanelData data = UIDataTable.Get(uiID);
            if (data == null)
            {
                Log.e("Panel not registered: " + uiID);
                return;
            }
            // A singleton already open is reused and queued again, so DoOpen runs again with the
            // new arguments; other panels look in the cache and then create a new copy.
            AbstractPanel panel = data.singleton ? FindPanel(uiID) : null;
            if (panel == null)
            {
                panel = m_CachePanels.Find(p => p.uiID.Equals(uiID));
                if (panel != null)
                {
                    m_CachePanels.Remove(panel);
                    m_OpenPanels.Add(panel);
                }
            }
            if (panel == null)
            {
                panel = CreatePanel(uiID, data);
            }
            if (panel != null)
            {
                m_ToOpen.Add(new KeyValuePair<AbstractPanel, object[]>(panel, args));
            }
        }

        private AbstractPanel CreatePanel(object uiID, PanelData data)
        {
            GameObject prefab = TMonoSingleton<ResMgr>.S.LoadRes<GameObject>(data.fullPath);
            if (prefab == null)
            {
                Log.e("Panel layout missing: " + data.fullPath);
                return null;
            }
            // The copy starts hidden; it is shown when it opens.
            bool active = prefab.activeSelf;
            // The prefab itself is hidden only for the copy and then gets its own state back.
            prefab.SetActive(false);
            GameObject go = Instantiate(prefab, m_Root);
            prefab.SetActive(active);
            // The registered type when one is given, else any AbstractPanel on the copy.
            AbstractPanel panel = (data.type != null ? go.GetComponent(data.type) : go.GetComponent<AbstractPanel>()) as AbstractPanel;
            panel.uiID = uiID;
            panel.panelData = data;
            // Listed as open before DoInit, so FindPanel sees it during its init.
            m_OpenPanels.Add(panel);
            panel.DoInit();
            return panel;
        }

        private void Update()
        {
            // Copied and cleared first, so panels queued by DoOpen wait for the next frame.
            KeyValuePair<AbstractPanel, object[]>[] toOpen = m_ToOpen.ToArray();
            m_ToOpen.Clear();
            foreach (KeyValuePair<AbstractPanel, object[]> item in toOpen)
            {
                // Skips panels closed since they were queued.
                if (m_OpenPanels.Contains(item.Key))
                {
                    item.Key.gameObject.SetActive(true);
                    item.Key.DoOpen(item.Value);
                }
            }
        }

        public AbstractPanel FindPanel<T>(T uiID) where T : IConvertible
        {
            return m_OpenPanels.Find(p => p.uiID.Equals(uiID));
        }

        public void ClosePanel<T>(T uiID) where T : IConvertible
        {
            AbstractPanel panel = FindPanel(uiID);
            if (panel != null)
            {
                ClosePanel(panel);
            }
        }

        /// <summary>Destroys the panel, or hides and keeps it where its cache count allows.</summary>
        public void ClosePanel(AbstractPanel panel)
        {
            // A panel that is not open, or is already closed, is left alone.
            if (!m_OpenPanels.Remove(panel))
            {
                return;
            }
            // Drops its pending opens, so a panel closed in the frame it was opened never shows.
            m_ToOpen.RemoveAll(item => item.Key == panel);
            panel.DoClose();
            // Kept while fewer than cacheCount panels of its id are cached: with 1, the first
            // close caches it and a second copy closing then is destroyed; 0 always destroys.
            if (m_CachePanels.FindAll(p => p.uiID.Equals(panel.uiID)).Count < panel.panelData.cacheCount)
            {
                panel.gameObject.SetActive(false);
                m_CachePanels.Add(panel);
            }
            else
            {
                Destroy(panel.gameObject);
            }
        }
    }
}
