/*
 * Small helpers for UI components and scroll views.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public static class UIExtensions
    {
        public static RectTransform rectTransform(this Component component)
        {
            // Null when the transform is not a RectTransform.
            return component.transform as RectTransform;
        }

        public static void DoScrollHorizontal(this ScrollRect scrollRect, float position, float seconds)
        {
            // Tweens with DOTween to the normalized position over the given seconds.
            scrollRect.DOHorizontalNormalizedPos(position, seconds);
        }
    }
}
