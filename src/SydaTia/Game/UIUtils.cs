/*
 * Static helpers for on-screen messages; ShowFloatingMsg opens the floating message panel, then
 * looks it up and plays the given text at the zero position.
 */
using UnityEngine;
using DG.Tweening;
using Ixberex;

namespace SydaTia.Game
{
    public class UIUtils 
    {
        public static void ShowFloatingMsg(string content)
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(EngineUI.FloatMessagePanel);
            FloatMessagePanel panel = TMonoSingleton<UIMgr>.S.FindPanel(EngineUI.FloatMessagePanel) as FloatMessagePanel;
            panel.PlayFloatMessage(content, Vector3.zero, Vector3.zero);
        }

        public static void ShowPopMsg(string content, Vector3 startPos)
        {
        }
    }
}
