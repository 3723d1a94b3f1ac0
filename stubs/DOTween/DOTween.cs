// Stand-in for the DOTween tweening library (DG.Tweening): the global tween list and the hidden
// behaviour that advances it each frame, put into the scene on first use as the real one does.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();
        private static DOTweenComponent s_Component;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Puts the tween in the global list, first bringing the hidden behaviour into the scene.</summary>
        internal static void Add(Tween t)
        {
            if (s_Component == null)
            {
                // None yet, or destroyed with the scene (Player.Reset): the old tweens go with it.
                s_Tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                s_Component = go.AddComponent<DOTweenComponent>();
                Object.DontDestroyOnLoad(go);
            }
            s_Tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            s_Tweens.Remove(t);
        }

        /// <summary>Kills every tween of the target, and every sequence holding one; returns how many.</summary>
        internal static int Kill(Object target)
        {
            if (s_Component == null)
            {
                s_Tweens.Clear();
                return 0;
            }
            int count = 0;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.m_Active && t.HasTarget(target))
                {
                    t.m_Active = false;
                    s_Tweens.Remove(t);
                    count++;
                }
            }
            return count;
        }

        internal static void Advance(float deltaTime)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.m_Active || t.m_InSequence)
                {
                    s_Tweens.Remove(t);
                    continue;
                }
                if (t.IsTargetDestroyed())
                {
                    t.m_Active = false;
                    s_Tweens.Remove(t);
                    continue;
                }
                t.m_Elapsed += deltaTime;
                if (t.m_Elapsed < t.m_Delay)
                {
                    continue;
                }
                if (!t.m_Started)
                {
                    t.m_Started = true;
                    t.Startup();
                }
                float time = t.m_Elapsed - t.m_Delay;
                bool done = t.m_Loops > 0 && time >= t.Span;
                t.Goto(done ? t.Span : time);
                if (done && t.m_Active)
                {
                    t.m_Active = false;
                    s_Tweens.Remove(t);
                    if (t.m_OnComplete != null)
                    {
                        t.m_OnComplete();
                    }
                }
            }
        }
    }

    /// <summary>The hidden behaviour on the "[DOTween]" object.</summary>
    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Advance(Time.deltaTime);
        }
    }
}
