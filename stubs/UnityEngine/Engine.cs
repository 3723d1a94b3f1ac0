// Stand-in for the Unity engine's services (Time, Random, Debug, Input, Application, PlayerPrefs,
// JsonUtility, Resources, Camera, assets): the members this project calls, working in plain C#.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = 0;
            unscaledDeltaTime = 0;
            time = 0;
        }
    }

    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_Random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        internal static void Press(KeyCode key)
        {
            s_Pressed.Add(key);
        }

        internal static void BeginFrame()
        {
            s_Down.UnionWith(s_Pressed);
            s_Pressed.Clear();
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
        }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }
    }

    public class Camera : Behaviour
    {
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Unlike Unity, which projects the world point through the camera, this stub gives the
            // point back unchanged.
            return position;
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Unlike Unity, this stub ignores the camera and the rectangle's pivot, rotation and
            // scale: it only subtracts the rectangle's position, and it always reports success.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }

    public static class Application
    {
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string persistentDataPath
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "SaveData"); }
        }

        public static string identifier
        {
            get { return ""; }
        }

        /// <summary>The stand-in cannot check its build; a test may set both values.</summary>
        public static bool genuineCheckAvailable { get; set; }

        public static bool genuine { get; set; } = true;

        public static void OpenURL(string url)
        {
            // Nothing is opened here: the link is only logged, where Unity hands it to the system.
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            // Unlike Unity, where Quit ends the player, this stub keeps the program running: it
            // only sends OnApplicationQuit and saves PlayerPrefs.
            Player.SendToAll("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    /// <summary>Kept in a file in the persistent data folder.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> s_Ints;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, int> Ints
        {
            get
            {
                if (s_Ints == null)
                {
                    s_Ints = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, int>();
                }
                return s_Ints;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
        }

        public static void Save()
        {
            if (s_Ints == null)
            {
                return;
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Ints));
        }

        internal static void Reset()
        {
            s_Ints = null;
        }
    }

    /// <summary>Public fields only, as the engine's serializer.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        for (int i = info.Properties.Count - 1; i >= 0; i--)
                        {
                            if (info.Properties[i].AttributeProvider is PropertyInfo)
                            {
                                info.Properties.RemoveAt(i);
                            }
                        }
                    },
                },
            },
        };

        public static string ToJson(object obj)
        {
            // Unlike Unity's JsonUtility, which also writes private fields marked SerializeField,
            // this stub's options reach only public fields.
            return JsonSerializer.Serialize(obj, obj.GetType(), s_Options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, s_Options);
        }
    }

    /// <summary>Loads the files under the Resources folder beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            if (typeof(T) == typeof(Sprite))
            {
                // Unlike Unity, which gives null when no sprite is at the path, this stub makes a
                // new Sprite for any path without looking for a file.
                return new Sprite { name = Path.GetFileName(path) } as T;
            }
            if (typeof(T) == typeof(GameObject))
            {
                return Layout.Load(file + ".json") as T;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                foreach (string candidate in new[] { file + ".txt", file + ".json" })
                {
                    if (File.Exists(candidate))
                    {
                        return new TextAsset(File.ReadAllBytes(candidate)) { name = Path.GetFileName(path) } as T;
                    }
                }
            }
            return null;
        }
    }
}
