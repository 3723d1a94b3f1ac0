using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// The rating prompt: rate opens the store page, then both buttons close it.
    /// </summary>
    public class StarGradePanel : NormalPanel
    {
        [SerializeField]
        private Button m_CloseBtn;
        [SerializeField]
        private Button m_RateBtn;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_CloseBtn.onClick.AddListener(CloseSelfPanel);
            m_RateBtn.onClick.AddListener(OnRateClick);
        }

        private void OnRateClick()
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
            CloseSelfPanel();
        }
    }
}
