/*
 * Checks the DOTween-based helpers in Anim and the RotateSelf component by starting each on a
 * fresh object and reading its transform or color after set amounts of simulated time. Each
 * Step(s) runs round(s / FRAME) frames of 1/30 s, so 0.1 s is 3 frames and 0.5 s is 15.
 */
using System;
using DG.Tweening;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class AnimTests : GameTest
    {
        [Fact]
        public void RotateSelfSpinsOneTurnEachHalfSecondUntilEnded()
        {
            RotateSelf spinner = new GameObject("Spinner").AddComponent<RotateSelf>();
            spinner.StartRotate();
            spinner.StartRotate();
            // At one turn per 0.5 s, 0.1 s gives 360 × 0.1 / 0.5 = 72°. Another 0.5 s adds exactly
            // one turn, so the angle reads 72 again.
            Step(0.1f);
            Assert.Equal(72, spinner.transform.localRotation.eulerAngles.z, 2);
            Step(0.5f);
            Assert.Equal(72, spinner.transform.localRotation.eulerAngles.z, 2);

            // After EndRotate the angle stays at 72 through 0.2 s, which would have added 144° if
            // it still spun.
            spinner.EndRotate();
            Step(0.2f);
            Assert.Equal(72, spinner.transform.localRotation.eulerAngles.z, 2);
            // The second StartRotate added no second spin.
            spinner.StartRotate();
            Assert.Equal(1, spinner.transform.DOKill());
        }

        [Fact]
        public void BreathEffectSwingsBetween95And110PercentForever()
        {
            Transform target = new GameObject("Breath").transform;
            Anim.PlayBreathEffect(target, 0.5f, 0);
            // Both starting values lie outside the 0.95 to 1.1 range, so the first sampled scale
            // replaces each of them.
            float min = 2, max = 0;
            for (int i = 0; i < 120; i++)
            {
                Player.Step(FRAME);
                min = Math.Min(min, target.localScale.x);
                max = Math.Max(max, target.localScale.x);
            }
            Assert.Equal(0.95f, min, 3);
            Assert.Equal(1.1f, max, 3);
        }

        [Fact]
        public void RotateEffectTurnsOneWayThenTheOtherAndBack()
        {
            Transform target = new GameObject("Rotate").transform;
            Anim.PlayRotateEffect(target, 30, 0.2f, 1);
            // Each 0.2 s leg ends at one of these angles. eulerAngles reports z in 0 to 360, so
            // the -30° swing reads 330.
            float[] expected = { 30, 0, 330, 0 };
            foreach (float angle in expected)
            {
                Step(0.2f);
                Assert.Equal(angle, target.localRotation.eulerAngles.z, 2);
            }
        }

        [Fact]
        public void LargenEffectGrowsThenFadesOutAndCompletes()
        {
            Image image = new GameObject("Largen").AddComponent<Image>();
            bool complete = false;
            Anim.PlayLargenEffect(image.transform, 0.2f).OnComplete(() => complete = true);
            Step(0.2f);
            // At 0.2 s the scale is 1.3 and the alpha is already down to 0.3. By 0.4 s the fade
            // reaches 0 and the returned tween has completed.
            Assert.Equal(1.3f, image.transform.localScale.x, 3);
            Assert.Equal(0.3f, image.color.a, 3);
            Step(0.2f);
            Assert.Equal(0, image.color.a, 3);
            Assert.True(complete);
        }

        [Fact]
        public void MoveYStopsTheTargetsOtherMoves()
        {
            Transform target = new GameObject("Move").transform;
            Anim.PlayMoveUpDown(target, 10, 0.2f);
            Step(0.1f);
            Anim.PlayMoveY(target, 50, 0.2f);
            Step(0.5f);
            Assert.Equal(50, target.localPosition.y, 3);
        }
    }
}
