// Stand-in for the engine's prefabs: a small JSON layout names an object's component, children and
// the serialized fields the scripts bind; building it adds the component, creates a child for each
// unset component field, then sets the listed fields (see the README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Layout
    {
        /// <summary>What an object was built from, so that a copy can be built the same way.</summary>
        internal sealed class Source
        {
            public JsonElement node;
            public Type type;
            public string name;

            public Source(JsonElement node, Type type, string name)
            {
                this.node = node;
                this.type = type;
                this.name = name;
            }
        }

        private static readonly Dictionary<string, GameObject> s_Templates = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        /// <summary>The layout file as a template outside the scene, or null where there is none.</summary>
        internal static GameObject Load(string file)
        {
            GameObject template;
            if (s_Templates.TryGetValue(file, out template))
            {
                return template;
            }
            if (!File.Exists(file))
            {
                return null;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                template = Build(new Source(doc.RootElement.Clone(), null, Path.GetFileNameWithoutExtension(file)), null, false);
            }
            s_Templates[file] = template;
            return template;
        }

        /// <summary>A fresh copy in the scene; its behaviours wake once the whole copy is there.</summary>
        internal static GameObject Instantiate(GameObject original, Transform parent)
        {
            if (original.m_Source == null)
            {
                // Unity's Instantiate can copy any object, but this stub throws for an object that
                // was not built from a layout.
                throw new NotSupportedException("Only objects built from a layout can be copied: " + original.name);
            }
            GameObject copy;
            Player.s_Suspend++;
            try
            {
                // The copy is rebuilt from the layout rather than cloned from the original's
                // current state as in Unity. Any field or child changed on the original after it
                // was built is not carried over. Only the active flag is copied on the next line.
                copy = Build(original.m_Source, parent, true);
                copy.m_ActiveSelf = original.m_ActiveSelf;
            }
            finally
            {
                Player.s_Suspend--;
            }
            Player.Refresh(copy);
            return copy;
        }

        internal static void Reset()
        {
            s_Templates.Clear();
        }

        private static GameObject Build(Source source, Transform parent, bool inScene)
        {
            JsonElement node = source.node;
            GameObject go = new GameObject(Str(node, "name") ?? source.name, inScene);
            go.m_Source = source;
            if (parent != null)
            {
                go.transform.SetParent(parent);
            }
            go.tag = Str(node, "tag") ?? go.tag;
            JsonElement value;
            if (TryGet(node, "active", out value))
            {
                go.m_ActiveSelf = value.GetBoolean();
            }
            RectTransform rect = (RectTransform)go.transform;
            rect.anchorMin = TryGet(node, "anchorMin", out value) ? new Vector2(value[0].GetSingle(), value[1].GetSingle()) : rect.anchorMin;
            rect.anchorMax = TryGet(node, "anchorMax", out value) ? new Vector2(value[0].GetSingle(), value[1].GetSingle()) : rect.anchorMax;
            string componentName = Str(node, "component");
            Type type = componentName != null ? FindType(componentName) : source.type;
            Component component = type != null && typeof(Component).IsAssignableFrom(type) ? go.AddComponent(type) : null;
            if (TryGet(node, "children", out value))
            {
                foreach (JsonElement child in value.EnumerateArray())
                {
                    Build(new Source(child, null, "GameObject"), go.transform, inScene);
                }
            }
            if (component is UI.Button && go.GetComponentInChildren<UI.Text>() == null)
            {
                Build(new Source(default(JsonElement), typeof(UI.Text), "Text"), go.transform, inScene);
            }
            if (component == null || component is Transform)
            {
                return go;
            }
            TryGet(node, "fields", out value);
            foreach (FieldInfo field in Fields(component.GetType()))
            {
                Type ft = field.FieldType;
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField));
                bool listed = value.ValueKind == JsonValueKind.Object && value.TryGetProperty(field.Name, out _);
                bool isObject = ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract);
                if (serialized && !listed && isObject && field.GetValue(component) == null)
                {
                    GameObject child = Build(new Source(default(JsonElement), ft, field.Name), go.transform, inScene);
                    field.SetValue(component, ValueOf(child, ft));
                }
            }
            if (value.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty property in value.EnumerateObject())
                {
                    FieldInfo field = null;
                    foreach (FieldInfo f in Fields(component.GetType()))
                    {
                        if (f.Name == property.Name && field == null)
                        {
                            field = f;
                        }
                    }
                    if (field == null)
                    {
                        Debug.LogWarning("Layout: " + component.GetType().Name + " has no field " + property.Name);
                        continue;
                    }
                    field.SetValue(component, Convert(go, field.FieldType, property.Value, field.Name, inScene));
                }
            }
            return go;
        }

        private static object Convert(GameObject owner, Type type, JsonElement value, string name, bool inScene)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.String:
                    if (type == typeof(string))
                    {
                        return value.GetString();
                    }
                    Transform found = FindDescendant(owner.transform, value.GetString());
                    GameObject target = found != null ? found.gameObject : Build(new Source(default(JsonElement), type, value.GetString()), owner.transform, inScene);
                    return ValueOf(target, type);
                case JsonValueKind.Object:
                    return ValueOf(Build(new Source(value, type, name), owner.transform, inScene), type);
                case JsonValueKind.Array:
                    Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    List<object> items = new List<object>();
                    foreach (JsonElement item in value.EnumerateArray())
                    {
                        items.Add(Convert(owner, element, item, name, inScene));
                    }
                    if (type.IsArray)
                    {
                        Array array = Array.CreateInstance(element, items.Count);
                        for (int i = 0; i < items.Count; i++)
                        {
                            array.SetValue(items[i], i);
                        }
                        return array;
                    }
                    IList list = (IList)Activator.CreateInstance(type);
                    foreach (object item in items)
                    {
                        list.Add(item);
                    }
                    return list;
                case JsonValueKind.Number:
                    return System.Convert.ChangeType(value.GetDouble(), type, CultureInfo.InvariantCulture);
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return value.GetBoolean();
                default:
                    return null;
            }
        }

        private static object ValueOf(GameObject go, Type type)
        {
            if (type == typeof(GameObject))
            {
                return go;
            }
            return go.GetComponent(type) ?? go.AddComponent(type);
        }

        private static Transform FindDescendant(Transform root, string name)
        {
            foreach (Transform child in root.m_Children)
            {
                if (child.name == name)
                {
                    return child;
                }
                Transform found = FindDescendant(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return f;
                }
            }
        }

        private static Type FindType(string name)
        {
            Type type;
            if (s_Types.TryGetValue(name, out type))
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name);
                if (type != null)
                {
                    break;
                }
            }
            if (type == null)
            {
                Debug.LogError("Layout: no component type " + name);
            }
            s_Types[name] = type;
            return type;
        }

        private static bool TryGet(JsonElement node, string key, out JsonElement value)
        {
            value = default(JsonElement);
            return node.ValueKind == JsonValueKind.Object && node.TryGetProperty(key, out value);
        }

        private static string Str(JsonElement node, string key)
        {
            JsonElement value;
            return TryGet(node, key, out value) ? value.GetString() : null;
        }
    }
}
