/*
 * Base of a UI panel. The internal DoInit, DoOpen and DoClose forward to virtual hooks that a
 * subclass overrides. DoOpen stores the open's arguments first, so that OnOpen can hand them on to
 * OnPanelOpen.
 */
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A screen opened by UIMgr: OnUIInit once at creation, OnOpen at each open (its base hands the
    /// open's arguments to OnPanelOpen), OnClose at each close.
    /// </summary>
    public abstract class AbstractPanel : MonoBehaviour
    {
        private object[] m_OpenArgs = new object[0];

        internal object uiID { get; set; }
        internal PanelData panelData { get; set; }

        internal void DoInit()
        {
            OnUIInit();
        }

        internal void DoOpen(object[] args)
        {
            // A null argument list becomes an empty array, so OnPanelOpen always gets an array.
            m_OpenArgs = args ?? new object[0];
            OnOpen();
        }

        internal void DoClose()
        {
            OnClose();
        }

        protected virtual void OnUIInit()
        {
        }

        protected virtual void OnOpen()
        {
            // An override of OnOpen that skips base.OnOpen never reaches OnPanelOpen.
            OnPanelOpen(m_OpenArgs);
        }

        protected virtual void OnPanelOpen(params object[] args)
        {
        }

        protected virtual void OnClose()
        {
        }

        public virtual BackKeyCodeResult OnBackKeyDown()
        {
            // By default the back key closes this panel and reports the key as handled.
            CloseSelfPanel();
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        public void CloseSelfPanel()
        {
            TMonoSingleton<UIMgr>.S.ClosePanel(this);
        }

        public Sprite FindSprite(string spriteName, bool global)
        {
            if (global)
            {
                return CommonResModule.FindSprite(spriteName);
            }
            // A non-global sprite is loaded by its name used as a path. A global one goes through
            // CommonResModule's cache under Resources/UI/Common/.
            return TMonoSingleton<ResMgr>.S.LoadRes<Sprite>(spriteName);
        }
    }
}
