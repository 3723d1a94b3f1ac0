/*
 * A guide panel. On open it puts its hand on the RectTransform given as the first open argument
 * and adds CloseSelfPanel as a click listener of that target's Button. Closing removes the
 * listener, so the button no longer closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// A hand on the target button; closes when that button is clicked.
    /// </summary>
    public class GuideHandPanel : AbstractPanel
    {
        [SerializeField]
        private RectTransform m_Hand;
        private Button m_TargetButton;

        protected override void OnPanelOpen(params object[] args)
        {
            // Drops the listener of any earlier target first, so reopening on a new button leaves
            // nothing on the old one.
            ReleaseTarget();
            RectTransform target = args[0] as RectTransform;
            // Copies the position once, so the hand does not follow a target that moves later.
            m_Hand.position = target.position;
            m_TargetButton = target.GetComponent<Button>();
            if (m_TargetButton != null)
            {
                m_TargetButton.onClick.AddListener(CloseSelfPanel);
            }
        }

        protected override void OnClose()
        {
            ReleaseTarget();
        }

        private void ReleaseTarget()
        {
            if (m_TargetButton != null)
            {
                m_TargetButton.onClick.RemoveListener(CloseSelfPanel);
                m_TargetButton = null;
            }
        }
    }
}
