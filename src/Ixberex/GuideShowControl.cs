using UnityEngine;

namespace Ixberex
{
    public class GuideShowControl : TSingleton<GuideShowControl>
    {
        /// <summary>Puts the guide hand on the button until it is clicked.</summary>
        public void ShowGuideByButton(RectTransform target)
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(EngineUI.GuideHandPanel, target);
        }
    }
}
