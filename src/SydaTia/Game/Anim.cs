/*
 * Static DOTween helpers that build and return Sequences for UI motion: scale pulses, tilts, moves
 * and fade-outs. Most helpers read the transform's current local scale, rotation or position when
 * called and use it as the rest value, so calling one while an earlier tween is still running
 * captures a mid-tween value. Sequences with loop -1 repeat until they are killed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class Anim
    {
        public static Sequence PlayBreathEffect(Transform transform, float duration, float delay, int loop = -1)
        {
            // The pulse starts from 95% of the captured scale, grows to 110% and shrinks back to
            // 95%. For example, a base scale of 1 pulses between 0.95 and 1.1 and never returns to
            // exactly 1.
            Vector3 baseScale = transform.localScale;
            Vector3 endScale = baseScale * 0.95f;
            transform.localScale = endScale;

            var seq = DOTween.Sequence();
            seq.Append(transform.DOScale(baseScale * 1.1f, duration).SetEase(Ease.InOutSine))
                .Append(transform.DOScale(endScale, duration).SetEase(Ease.InOutSine))
                .SetLoops(loop)
                .SetEase(Ease.Linear)
                .SetDelay(delay);
            return seq;
        }

        public static Sequence PlayJellyEffect(Transform transform, float s, float dur, int loop = -1)
        {
            Vector3 baseScale = transform.localScale;
            var seq = DOTween.Sequence();
            // Each half of the pulse takes a fixed 0.1 seconds, so one cycle lasts 0.2 s. For
            // example, s = 1.2 on a scale of 2 bumps it to 2.4 and back.
            seq.Append(transform.DOScale(baseScale * s, 0.1f))
                .Append(transform.DOScale(baseScale, 0.1f))
                .SetLoops(loop)
                .SetEase(Ease.InOutBounce);

            return seq;
        }

        public static Sequence PlayShakeEffect(Transform transform, float dur)
        {
            // The rest value is unit scale, not the current scale. A transform at 0.5 tweens up to
            // 1.1 and settles at 1, in one pass lasting 2 × dur.
            Vector3 baseScale = Vector3.one;
            var seq = DOTween.Sequence();
            seq.Append(transform.DOScale(baseScale * 1.1f, dur))
                .Append(transform.DOScale(baseScale, dur))
                .SetLoops(1)
                .SetEase(Ease.OutBack);

            return seq;
        }

        public static Sequence PlayRotateEffect(Transform transform, float degree, float duration, int loop = -1)
        {
            // The captured rotation is the rest pose. Each loop tilts +degree about local Z,
            // returns, tilts -degree and returns again, so one cycle takes 4 × duration.
            Quaternion q = transform.localRotation;

           
            var seq = DOTween.Sequence();
            // LocalAxisAdd makes each tilt relative to the rotation at play time. The Fast steps
            // rotate back to the absolute captured angles.
            seq.Append(transform.DOLocalRotate(new Vector3(0, 0, degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(q.eulerAngles, duration, RotateMode.Fast))
                .Append(transform.DOLocalRotate(new Vector3(0, 0, -degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(q.eulerAngles, duration, RotateMode.Fast))
                .SetLoops(loop);
            return seq;
        }

        public static Sequence PlayLargenEffect(Transform transform, float duration)
        {
            // The effect starts at zero scale and fully transparent. It needs an Image component
            // on the same transform.
            transform.localScale = Vector3.zero;
            Image ig = transform.GetComponent<Image>();
            ig.color = new Color(1, 1, 1, 0);
            // This fade toward 0.3 runs on its own, outside the returned sequence, alongside the
            // scale-up. After the scale reaches 1.3, the sequence fades to 0, for 2 × duration in
            // total.
            ig.DOFade(0.3f, duration);
            var seq = DOTween.Sequence();

            seq.Append(transform.DOScale(Vector3.one * 1.3f, duration))
                .Append(ig.DOFade(0, duration))
                .SetEase(Ease.Linear)
                .SetLoops(1);
            return seq;
        }

        public static Sequence PlayMoveX(Transform transform, float endPos, float duration)
        {
            var seq = DOTween.Sequence();
            // Loops never end, and each loop restarts from the starting x and moves to endPos
            // again.
            seq.Append(transform.DOLocalMoveX(endPos, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1);
            return seq;
        }

        public static Sequence PlayMoveY(Transform transform, float endPos, float duration)
        {
            // Kills tweens whose target is this transform before starting a single move.
            transform.DOKill();
            var seq = DOTween.Sequence();
            seq.Append(transform.DOLocalMoveY(endPos, duration))
                .SetEase(Ease.Linear)
                .SetLoops(1);
            return seq;
        }

        public static Sequence PlayMoveUpDown(Transform transform, float range, float duration)
        {
            Vector3 pos = transform.localPosition;
            var seq = DOTween.Sequence();
            // Each cycle has four legs: up by range, back, down by range, back. For example, y 0
            // with range 10 visits 10, 0, -10 and 0, and each leg takes duration.
            seq.Append(transform.DOLocalMoveY(pos.y + range, duration))
                .Append(transform.DOLocalMoveY(pos.y, duration))
                .Append(transform.DOLocalMoveY(pos.y - range, duration))
                .Append(transform.DOLocalMoveY(pos.y, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1);
            return seq;
        }

        public static Sequence PlayPingPongMoveX(Transform transform, float range, float duration)
        {
            Vector3 pos = transform.localPosition;
            var seq = DOTween.Sequence();
            // Uses the same four-leg cycle as PlayMoveUpDown, but along x and with a 0.3 s start
            // delay.
            seq.Append(transform.DOLocalMoveX(pos.x + range, duration))
                .Append(transform.DOLocalMoveX(pos.x, duration))
                .Append(transform.DOLocalMoveX(pos.x - range, duration))
                .Append(transform.DOLocalMoveX(pos.x, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1).SetDelay(0.3f);
            return seq;
        }

        public static Sequence PlayShine(Image image, float dur, float delay, float scale)
        {
            var seq = DOTween.Sequence();
            // Resets the image to zero scale and transparent white before animating. The fade to
            // full alpha runs outside the sequence, alongside the first scale-up.
            image.gameObject.transform.localScale = Vector3.zero;
            image.color = new Color(1, 1, 1, 0);
            image.DOFade(1, dur);
            seq.Append(image.gameObject.transform.DOScale(Vector3.one * scale, dur))
                .Append(image.DOFade(0, dur))
                .SetEase(Ease.InOutQuad)
                .SetLoops(-1)
                .SetDelay(delay);

            return seq;
        }
    }
}
