// Stand-in for the Unity engine's player loop: sends the engine's messages (Awake, OnEnable, Start,
// Update, OnDisable, OnDestroy, OnApplicationQuit) found by reflection, and the pointer's clicks.
// Step, PressKey, Reset, Click and IsCovered exist only in this stand-in, for the host and the tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static int s_Suspend;
        private static readonly List<Object> s_ToDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>One frame of the given length: Start, Update, then destroyed objects removed.</summary>
        public static void Step(float seconds)
        {
            Time.Advance(seconds);
            Input.BeginFrame();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        behaviours.Add(mb);
                    }
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!mb.m_Destroyed && !mb.m_Started && mb.m_EnableSent)
                {
                    mb.m_Started = true;
                    Send(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!mb.m_Destroyed && mb.m_Started && mb.m_EnableSent)
                {
                    Send(mb, "Update");
                }
            }
            FlushDestroy();
            Input.EndFrame();
        }

        /// <summary>The key reads as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        /// <summary>
        /// Clicks the button as the pointer does: where a Graphic drawn above it covers it, nothing is
        /// clicked and the answer is false; an inactive or off button takes no click.
        /// </summary>
        public static bool Click(UI.Button button)
        {
            if (IsCovered(button))
            {
                return false;
            }
            if (button.gameObject.activeInHierarchy && button.interactable)
            {
                button.onClick.Invoke();
            }
            return true;
        }

        /// <summary>
        /// Whether an active Graphic drawn after the object covers it: one stretched over its parent
        /// (anchors (0,0) to (1,1)) covers everything drawn before it under that parent.
        /// </summary>
        public static bool IsCovered(Component target)
        {
            // Unity's pointer instead raycasts against each Graphic's real rectangle, so a smaller
            // Graphic drawn over the button blocks it there but not here.
            for (Transform t = target.transform; t.m_Parent != null; t = t.m_Parent)
            {
                List<Transform> siblings = t.m_Parent.m_Children;
                for (int i = siblings.IndexOf(t) + 1; i < siblings.Count; i++)
                {
                    RectTransform rect = (RectTransform)siblings[i];
                    UI.Graphic graphic = rect.GetComponent<UI.Graphic>();
                    if (graphic != null && graphic.enabled && rect.gameObject.activeInHierarchy
                        && rect.anchorMin.x == 0 && rect.anchorMin.y == 0 && rect.anchorMax.x == 1 && rect.anchorMax.y == 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Destroys every object and clears the engine's state, for tests.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components)
                {
                    c.m_Destroyed = true;
                }
            }
            s_Objects.Clear();
            s_ToDestroy.Clear();
            s_Suspend = 0;
            Time.Reset();
            Input.EndFrame();
            PlayerPrefs.Reset();
            Layout.Reset();
        }

        internal static void SendToAll(string message)
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.m_Destroyed)
                    {
                        Send(mb, message);
                    }
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.m_PendingDestroy = true;
            }
            s_ToDestroy.Add(obj);
        }

        private static void FlushDestroy()
        {
            while (s_ToDestroy.Count > 0)
            {
                Object obj = s_ToDestroy[0];
                s_ToDestroy.RemoveAt(0);
                if (obj.m_Destroyed)
                {
                    continue;
                }
                // A Transform passed in is skipped silently by the branches below, where Unity
                // refuses to destroy it and logs an error.
                if (obj is GameObject go)
                {
                    go.transform.SetParent(null);
                    DestroyNow(go);
                }
                else if (obj is Component c && !(c is Transform))
                {
                    c.gameObject.m_Components.Remove(c);
                    Disable(c as MonoBehaviour);
                    c.m_Destroyed = true;
                }
            }
        }

        private static void DestroyNow(GameObject go)
        {
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                Disable(c as MonoBehaviour);
                c.m_Destroyed = true;
            }
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (mb == null)
            {
                return;
            }
            if (mb.m_EnableSent)
            {
                mb.m_EnableSent = false;
                Send(mb, "OnDisable");
            }
            if (mb.m_Awoken)
            {
                Send(mb, "OnDestroy");
            }
        }

        /// <summary>Brings the messages of the object's behaviours and its children up to date.</summary>
        internal static void Refresh(GameObject go, Component only = null)
        {
            if (s_Suspend > 0 || !go.m_InScene || go.m_Destroyed)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (Component c in go.m_Components.ToArray())
            {
                if ((only == null || c == only) && c is MonoBehaviour mb && !mb.m_Destroyed)
                {
                    if (active && !mb.m_Awoken)
                    {
                        mb.m_Awoken = true;
                        Send(mb, "Awake");
                    }
                    bool enable = go.activeInHierarchy && mb.enabled && mb.m_Awoken;
                    if (enable && !mb.m_EnableSent)
                    {
                        mb.m_EnableSent = true;
                        Send(mb, "OnEnable");
                    }
                    else if (!enable && mb.m_EnableSent)
                    {
                        mb.m_EnableSent = false;
                        Send(mb, "OnDisable");
                    }
                }
            }
            if (only != null)
            {
                return;
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        private static void Send(MonoBehaviour mb, string message)
        {
            Type type = mb.GetType();
            MethodInfo method;
            if (!s_Messages.TryGetValue((type, message), out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Messages[(type, message)] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                // A Start that returns IEnumerator only has its enumerator made and dropped here,
                // so its body never runs, where Unity runs such a Start as a coroutine.
                method.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                // The exception leaves Step and stops the messages left in that frame, unlike
                // Unity, which logs an exception thrown by a message and carries on with the other
                // scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
