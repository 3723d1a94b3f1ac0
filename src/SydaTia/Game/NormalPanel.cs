/*
 * Base panel that plays a short scale pulse on its root when opened and resets it when closed.
 * Subclasses add their own behaviour through StartOpen and StartClose, which run after the tween
 * work.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class NormalPanel : AbstractPanel
    {
        [SerializeField]
        private Transform m_Root;

        public NormalPanel()
        {
            
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        protected override void OnOpen()
        {
            // The Yoyo loop run twice grows the root to 1.1 over 0.2 seconds, then returns it to
            // its starting scale.
            m_Root.DOScale(Vector3.one * 1.1f, 0.2f).SetLoops(2, LoopType.Yoyo);
            StartOpen();
        }

        protected override void OnClose()
        {
            // Kills a pulse still running and forces scale back to one, so the next open does not
            // start from a partly scaled root.
            m_Root.DOKill();
            m_Root.transform.localScale = Vector3.one;
            StartClose();
        }

        protected virtual void StartClose()
        {
        }

        protected virtual void StartOpen()
        {
        }
    }
}
