/*
 * Each instance subscribes itself to the frame callback when it is built and unsubscribes when
 * done or stopped; time runs on scaled frame time.
 */
using System;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// A timed process run each frame by FunctionDelegate: a value going from -> to over a duration
    /// after a delay, then done; or done after a delay; or an update every interval (0: each frame)
    /// until StopKeepUpdate.
    /// </summary>
    public class ProcessFunction
    {
        private readonly float m_Delay;
        private readonly float m_From;
        private readonly float m_To;
        private readonly float m_Duration;
        private readonly Action<float> m_Update;
        private readonly Action m_Done;
        private readonly Action m_KeepUpdate;
        private readonly float m_Interval;
        private float m_Time;

        public ProcessFunction(float delay, float from, float to, float duration, Action<float> update, Action done)
        {
            m_Delay = delay;
            m_From = from;
            m_To = to;
            m_Duration = duration;
            m_Update = update;
            m_Done = done;
            // Starts running as soon as it is built; there is no separate start call.
            FunctionDelegate.Instance.Function += OnFunction;
        }

        /// <summary>
        /// A delay and a done callback only: no value is updated.
        /// </summary>
        public ProcessFunction(float delay, Action done) : this(delay, 0, 0, 0, null, done)
        {
        }

        public ProcessFunction(Action update, float interval)
        {
            m_KeepUpdate = update;
            m_Interval = interval;
            FunctionDelegate.Instance.Function += OnFunction;
        }

        public void StopKeepUpdate()
        {
            FunctionDelegate.Instance.Function -= OnFunction;
        }

        private void OnFunction()
        {
            m_Time += Time.deltaTime;
            if (m_KeepUpdate != null)
            {
                if (m_Time >= m_Interval)
                {
                    // Reset rather than reduced, so the overshoot is lost: an interval of 0.5 with
                    // 0.3 s frames fires at 0.6, then at 1.2.
                    m_Time = 0;
                    m_KeepUpdate();
                }
                return;
            }
            if (m_Time < m_Delay)
            {
                return;
            }
            // Delay 1, from 0 to 10, duration 2: at time 2, t is 0.5 and the update gets 5; at
            // time 3, t is 1, the update gets 10 and done runs. A duration of 0 jumps straight to
            // t = 1.
            float t = m_Duration > 0 ? Mathf.Clamp01((m_Time - m_Delay) / m_Duration) : 1;
            if (m_Update != null)
            {
                m_Update(m_From + (m_To - m_From) * t);
            }
            if (t >= 1)
            {
                // Unsubscribes before done, so done may start a new process.
                StopKeepUpdate();
                if (m_Done != null)
                {
                    m_Done();
                }
            }
        }
    }
}
