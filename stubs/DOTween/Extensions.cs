// Stand-in for the DOTween tweening library (DG.Tweening): the chaining settings and the shortcut
// extensions (DOScale, DOLocalRotate, DOLocalMoveX/Y, DOShakeRotation, DOKill, DOFade,
// DOHorizontalNormalizedPos) that this project calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>The number of plays, -1 forever; the loop type stays as it was (Restart by default).</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.m_Loops = loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.m_Loops = loops;
            t.m_LoopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_Ease = ease;
            return t;
        }

        /// <summary>Delays the first play only.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.m_Delay = delay;
            return t;
        }

        /// <summary>Called once, after the last play.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration,
                () => target.localScale,
                v => target.localScale = v,
                (start, k) => start + (endValue - start) * k);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration,
                () => target.localPosition,
                v =>
                {
                    Vector3 p = target.localPosition;
                    p.x = v.x;
                    target.localPosition = p;
                },
                (start, k) => new Vector3(start.x + (endValue - start.x) * k, 0, 0));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration,
                () => target.localPosition,
                v =>
                {
                    Vector3 p = target.localPosition;
                    p.y = v.y;
                    target.localPosition = p;
                },
                (start, k) => new Vector3(0, start.y + (endValue - start.y) * k, 0));
        }

        /// <summary>The start angles are the rotation's Euler angles, each in [0, 360).</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, duration,
                () => target.localRotation.eulerAngles,
                v => target.localRotation = Quaternion.Euler(v),
                (start, k) =>
                {
                    Vector3 change;
                    if (mode == RotateMode.LocalAxisAdd)
                    {
                        change = endValue;
                    }
                    else if (mode == RotateMode.FastBeyond360)
                    {
                        change = endValue - start;
                    }
                    else
                    {
                        change = new Vector3(Shortest(start.x, endValue.x), Shortest(start.y, endValue.y), Shortest(start.z, endValue.z));
                    }
                    return start + change * k;
                });
        }

        /// <summary>
        /// The rotation swings around its start, vibrato swings a second, by the strength shrinking to
        /// nothing, and ends exactly at the start. The stand-in does not randomize the direction:
        /// randomness is not used.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            float swings = vibrato * duration;
            return new Tweener(target, duration,
                () => target.localRotation.eulerAngles,
                v => target.localRotation = Quaternion.Euler(v),
                (start, k) => k >= 1 ? start : start + strength * ((1 - k) * (float)Math.Sin(Math.PI * swings * k)));
        }

        /// <summary>Kills every tween of the target, and every sequence holding one; returns how many.</summary>
        public static int DOKill(this Component target)
        {
            return DOTween.Kill(target);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new Tweener(target, duration,
                () => new Vector3(target.color.a, 0, 0),
                v =>
                {
                    Color c = target.color;
                    c.a = v.x;
                    target.color = c;
                },
                (start, k) => new Vector3(start.x + (endValue - start.x) * k, 0, 0));
        }

        public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration)
        {
            return new Tweener(target, duration,
                () => new Vector3(target.horizontalNormalizedPosition, 0, 0),
                v => target.horizontalNormalizedPosition = v.x,
                (start, k) => new Vector3(start.x + (endValue - start.x) * k, 0, 0));
        }

        /// <summary>The shortest turn from one angle to another, in (-180, 180].</summary>
        private static float Shortest(float from, float to)
        {
            float change = Mathf.Repeat(to - from, 360);
            return change > 180 ? change - 360 : change;
        }
    }
}
