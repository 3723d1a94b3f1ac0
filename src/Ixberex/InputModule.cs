using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Hands the back key to the top open panel.
    /// </summary>
    public class InputModule : AbstractModule
    {
        protected override void OnComUpdate()
        {
            if (!Input.GetKeyDown(KeyCode.Escape))
            {
                return;
            }
            AbstractPanel panel = TMonoSingleton<UIMgr>.S.topPanel;
            if (panel != null)
            {
                panel.OnBackKeyDown();
            }
        }
    }
}
