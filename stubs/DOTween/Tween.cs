// Stand-in for the DOTween tweening library (DG.Tweening): Tween, Tweener, Sequence and their
// settings. Tweens interpolate frame by frame, driven by DOTween's hidden behaviour (DOTween.cs).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InOutSine,
        InOutQuad,
        InOutBounce,
        OutBack,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public enum RotateMode
    {
        /// <summary>The shortest way per axis to the target angles.</summary>
        Fast,
        /// <summary>The full way: 0 to 360 is one whole turn.</summary>
        FastBeyond360,
        /// <summary>The given angles are added to the start.</summary>
        LocalAxisAdd,
    }

    public abstract class Tween
    {
        internal Ease m_Ease = Ease.Linear;
        internal int m_Loops = 1;
        internal LoopType m_LoopType = LoopType.Restart;
        internal float m_Delay;
        internal TweenCallback m_OnComplete;
        internal bool m_Active = true;
        internal bool m_InSequence;
        internal bool m_Started;
        internal float m_Elapsed;
        internal float m_Time;

        /// <summary>The length of one play, without delay and loops.</summary>
        internal abstract float Duration { get; }

        /// <summary>The number of plays, -1 forever; a tween inside a sequence plays at least once and never forever.</summary>
        internal int Loops
        {
            get { return m_InSequence && m_Loops < 0 ? 1 : m_Loops; }
        }

        /// <summary>The length of all plays, without delay (one play when it loops forever).</summary>
        internal float Span
        {
            get { return Duration * (Loops < 0 ? 1 : Loops); }
        }

        internal abstract bool HasTarget(UnityEngine.Object target);

        internal abstract bool IsTargetDestroyed();

        /// <summary>Takes the start values, on the tween's first frame.</summary>
        internal virtual void Startup()
        {
        }

        /// <summary>Renders the tween at a time of its timeline (loops included, delay excluded).</summary>
        internal abstract void Goto(float time);

        /// <summary>The play a time falls in and the fraction of that play (reversed on a yoyo's way back).</summary>
        internal void Split(float time, out int loop, out float fraction)
        {
            float duration = Duration;
            int loops = Loops;
            if (duration <= 0)
            {
                loop = loops < 0 ? 0 : loops - 1;
                fraction = 1;
                return;
            }
            loop = (int)Math.Floor(time / duration);
            if (loop < 0)
            {
                loop = 0;
            }
            if (loops > 0 && loop >= loops)
            {
                loop = loops - 1;
            }
            fraction = Math.Clamp((time - loop * duration) / duration, 0f, 1f);
            if (m_LoopType == LoopType.Yoyo && loop % 2 == 1)
            {
                fraction = 1 - fraction;
            }
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InOutSine:
                    return -((float)Math.Cos(Math.PI * t) - 1) / 2;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - (-2 * t + 2) * (-2 * t + 2) / 2;
                case Ease.InOutBounce:
                    return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                case Ease.OutBack:
                    const float c1 = 1.70158f;
                    const float c3 = c1 + 1;
                    return 1 + c3 * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
                default:
                    return t;
            }
        }

        private static float OutBounce(float t)
        {
            const float n1 = 7.5625f;
            const float d1 = 2.75f;
            if (t < 1 / d1)
            {
                return n1 * t * t;
            }
            if (t < 2 / d1)
            {
                t -= 1.5f / d1;
                return n1 * t * t + 0.75f;
            }
            if (t < 2.5f / d1)
            {
                t -= 2.25f / d1;
                return n1 * t * t + 0.9375f;
            }
            t -= 2.625f / d1;
            return n1 * t * t + 0.984375f;
        }
    }

    /// <summary>Tweens one value of a target from its start value (taken on the first frame).</summary>
    public sealed class Tweener : Tween
    {
        private readonly UnityEngine.Object m_Target;
        private readonly float m_Duration;
        private readonly Func<UnityEngine.Vector3> m_Getter;
        private readonly Action<UnityEngine.Vector3> m_Setter;
        private readonly Func<UnityEngine.Vector3, float, UnityEngine.Vector3> m_Value;
        private UnityEngine.Vector3 m_Start;

        /// <summary>value gives the value at an eased fraction of a play from the start value.</summary>
        internal Tweener(UnityEngine.Object target, float duration, Func<UnityEngine.Vector3> getter,
            Action<UnityEngine.Vector3> setter, Func<UnityEngine.Vector3, float, UnityEngine.Vector3> value)
        {
            m_Target = target;
            m_Duration = duration;
            m_Getter = getter;
            m_Setter = setter;
            m_Value = value;
            DOTween.Add(this);
        }

        internal override float Duration
        {
            get { return m_Duration; }
        }

        internal override bool HasTarget(UnityEngine.Object target)
        {
            return ReferenceEquals(m_Target, target);
        }

        internal override bool IsTargetDestroyed()
        {
            return m_Target == null;
        }

        internal override void Startup()
        {
            m_Start = m_Getter();
        }

        internal override void Goto(float time)
        {
            int loop;
            float fraction;
            Split(time, out loop, out fraction);
            m_Setter(m_Value(m_Start, Evaluate(m_Ease, fraction)));
        }
    }

    /// <summary>Plays its tweens one after the other; its ease warps the whole timeline.</summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> m_Tweens = new List<Tween>();
        private readonly List<float> m_Starts = new List<float>();
        private float m_Duration;
        private int m_Loop;
        private float m_Position;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        internal override float Duration
        {
            get { return m_Duration; }
        }

        /// <summary>Adds the tween at the end; from now on the sequence drives it.</summary>
        public Sequence Append(Tween t)
        {
            t.m_InSequence = true;
            DOTween.Remove(t);
            m_Tweens.Add(t);
            m_Starts.Add(m_Duration);
            m_Duration += t.m_Delay + t.Span;
            return this;
        }

        internal override bool HasTarget(UnityEngine.Object target)
        {
            foreach (Tween t in m_Tweens)
            {
                if (t.HasTarget(target))
                {
                    return true;
                }
            }
            return false;
        }

        internal override bool IsTargetDestroyed()
        {
            foreach (Tween t in m_Tweens)
            {
                if (t.IsTargetDestroyed())
                {
                    return true;
                }
            }
            return false;
        }

        internal override void Goto(float time)
        {
            int loop;
            float fraction;
            Split(time, out loop, out fraction);
            while (m_Loop < loop)
            {
                bool back = m_LoopType == LoopType.Yoyo && m_Loop % 2 == 1;
                Sweep(back ? 0 : m_Duration);
                m_Loop++;
                if (m_LoopType == LoopType.Restart)
                {
                    Sweep(0);
                }
            }
            Sweep(Math.Clamp(Evaluate(m_Ease, fraction), 0f, 1f) * m_Duration);
        }

        /// <summary>
        /// Moves the timeline to the position, rendering in order every tween the move passes (forward
        /// first to last, backward last to first). A tween starts when the position first reaches it.
        /// </summary>
        private void Sweep(float position)
        {
            bool forward = position >= m_Position;
            for (int n = 0; n < m_Tweens.Count; n++)
            {
                int i = forward ? n : m_Tweens.Count - 1 - n;
                Tween t = m_Tweens[i];
                float start = m_Starts[i] + t.m_Delay;
                float end = start + t.Span;
                if (forward)
                {
                    if (position < start || end < m_Position)
                    {
                        continue;
                    }
                    if (!t.m_Started)
                    {
                        t.m_Started = true;
                        t.Startup();
                    }
                }
                else if (!t.m_Started || start > m_Position || end < position)
                {
                    continue;
                }
                float before = t.m_Time;
                t.m_Time = Math.Clamp(position - start, 0f, t.Span);
                t.Goto(t.m_Time);
                if (forward && t.m_Time >= t.Span && before < t.Span && t.m_OnComplete != null)
                {
                    t.m_OnComplete();
                }
            }
            m_Position = position;
        }
    }
}
