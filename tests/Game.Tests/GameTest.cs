using System;
using System.IO;
using System.Reflection;
using ChartboostSDK;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts from an empty scene, fresh framework singletons, a fresh ad service and an
    /// empty save folder.
    /// </summary>
    public abstract class GameTest
    {
        protected const float FRAME = 1f / 30;

        protected GameTest()
        {
            ResetWorld();
            if (Directory.Exists(Application.persistentDataPath))
            {
                Directory.Delete(Application.persistentDataPath, true);
            }
        }

        private static void ResetWorld()
        {
            Player.Reset();
            foreach (Type type in typeof(GameMgr).Assembly.GetTypes())
            {
                Type baseType = type.BaseType;
                if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(TSingleton<>))
                {
                    baseType.GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
            }
            foreach (FieldInfo field in typeof(Chartboost).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                object value = field.GetValue(null);
                if (value is Delegate)
                {
                    field.SetValue(null, null);
                }
                else if (value is System.Collections.Generic.HashSet<CBLocation> ads)
                {
                    ads.Clear();
                }
            }
            Chartboost.failCaching = false;
        }

        /// <summary>Quits, which saves, and starts the game again on the same save.</summary>
        protected static void Restart()
        {
            Application.Quit();
            ResetWorld();
            StartGame();
        }

        /// <summary>What the action logs.</summary>
        protected static string CaptureLog(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }

        protected static void Step(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FRAME));
            for (int i = 0; i < frames; i++)
            {
                Player.Step(FRAME);
            }
        }

        /// <summary>Starts the game as the host does and lets the start process finish.</summary>
        protected static void StartGame()
        {
            new GameObject("GameMgr").AddComponent<GameMgr>();
            Step(0.2f);
        }

        protected static GameData Data
        {
            get { return DataClassHandler<GameData>.data; }
        }

        protected static T Panel<T>(IConvertible id) where T : AbstractPanel
        {
            return TMonoSingleton<UIMgr>.S.FindPanel(id) as T;
        }

        /// <summary>The child at the path below the component's object.</summary>
        protected static T Find<T>(Component root, string path) where T : Component
        {
            Transform t = root.transform;
            foreach (string name in path.Split('/'))
            {
                Transform next = null;
                for (int i = 0; i < t.childCount && next == null; i++)
                {
                    if (t.GetChild(i).name == name)
                    {
                        next = t.GetChild(i);
                    }
                }
                Assert.True(next != null, "no " + path + " below " + root.name);
                t = next;
            }
            return t.GetComponent<T>();
        }

        /// <summary>Clicks the button as a player would: only an active, interactable, uncovered one.</summary>
        protected static void Click(Component root, string path)
        {
            Button button = Find<Button>(root, path);
            Assert.True(button.gameObject.activeInHierarchy && button.interactable, path + " cannot be clicked");
            Assert.True(Player.Click(button), path + " is covered");
            Player.Step(FRAME);
        }
    }
}
