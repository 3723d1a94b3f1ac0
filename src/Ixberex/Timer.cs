/*
 * Runs posted callbacks from its Update: each entry counts down its own delay, then fires and
 * either re-arms or is dropped once its count is reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Calls back after the given seconds, count times (-1 forever); the argument is the call's number.
    /// </summary>
    public class Timer : TMonoSingleton<Timer>
    {
        private class TimeItem
        {
            public Action<int> callback;
            public float interval;
            public float left;
            public int count;
            public int called;
            /// <summary>
            /// Picks unscaled over scaled frame time.
            /// </summary>
            public bool really;
        }

        private readonly List<TimeItem> m_Items = new List<TimeItem>();

        /// <summary>On scaled game time.</summary>
        public void Post2Scale(Action<int> callback, float seconds, int count)
        {
            Post(callback, seconds, count, false);
        }

        /// <summary>On real time, whatever the time scale.</summary>
        public void Post2Really(Action<int> callback, float seconds, int count)
        {
            Post(callback, seconds, count, true);
        }

        /// <summary>Drops the calls still due to the callback.</summary>
        public void Cancel(Action<int> callback)
        {
            // Matched by delegate equality, so it takes the same delegate, or the same method on
            // the same target.
            m_Items.RemoveAll(item => item.callback == callback);
        }

        private void Post(Action<int> callback, float seconds, int count, bool really)
        {
            m_Items.Add(new TimeItem { callback = callback, interval = seconds, left = seconds, count = count, really = really });
        }

        private void Update()
        {
            // A copy, so callbacks may post or cancel while the loop runs.
            foreach (TimeItem item in m_Items.ToArray())
            {
                item.left -= item.really ? Time.unscaledDeltaTime : Time.deltaTime;
                if (item.left > 0)
                {
                    continue;
                }
                // Adding the interval keeps the overshoot: interval 1, left 0.3 and a 0.5 s frame
                // give -0.2, then 0.8. One frame fires an entry at most once.
                item.left += item.interval;
                item.called++;
                // A count of 0 stops after the first call, like 1; a negative count never stops.
                if (item.count >= 0 && item.called >= item.count)
                {
                    m_Items.Remove(item);
                }
                item.callback(item.called);
            }
        }
    }
}
