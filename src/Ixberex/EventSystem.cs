/*
 * Publish and subscribe by integer key. Any IConvertible key, such as an enum value, goes through
 * Convert.ToInt32, so keys of different types with the same number share handlers. Register keeps
 * at most one entry per handler and key. Send calls the handlers in registration order.
 */
using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Handlers receive the key already converted to an int.
    /// </summary>
    public delegate void OnEvent(int key, params object[] param);

    /// <summary>
    /// Delivers a sent key, with its arguments, to each handler registered for it.
    /// </summary>
    public class EventSystem : TSingleton<EventSystem>
    {
        private readonly Dictionary<int, List<OnEvent>> m_Handlers = new Dictionary<int, List<OnEvent>>();

        public bool Register<T>(T key, OnEvent fun) where T : IConvertible
        {
            // Convert.ToInt32 throws for a value outside the int range or for a string that does
            // not parse.
            int k = Convert.ToInt32(key);
            List<OnEvent> list;
            if (!m_Handlers.TryGetValue(k, out list))
            {
                list = new List<OnEvent>();
                m_Handlers.Add(k, list);
            }
            // Delegate equality compares target and method, so registering the same method of the
            // same object twice returns false.
            if (list.Contains(fun))
            {
                return false;
            }
            list.Add(fun);
            return true;
        }

        public void UnRegister<T>(T key, OnEvent fun) where T : IConvertible
        {
            List<OnEvent> list;
            if (m_Handlers.TryGetValue(Convert.ToInt32(key), out list))
            {
                // Removing an unknown handler or key does nothing. An emptied list stays in the
                // dictionary, and Send then returns false.
                list.Remove(fun);
            }
        }

        public bool Send<T>(T key, params object[] param) where T : IConvertible
        {
            int k = Convert.ToInt32(key);
            List<OnEvent> list;
            if (!m_Handlers.TryGetValue(k, out list) || list.Count == 0)
            {
                // Returns false when no handler is registered for the key.
                return false;
            }
            // A copy, so that a handler may register or unregister while the key is sent.
            foreach (OnEvent fun in list.ToArray())
            {
                fun(k, param);
            }
            return true;
        }
    }
}
