// Engine stand-in (stands for Unity's Resources and its prefab assets): reads the plain prefab
// format of Resources/ (one object a line, two spaces of indent a level:
// name [#tag] [!] [Component | Component(field=value;field=value) ...]).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Load looks for a .prefab, .wav or .controller file in the Resources folder beside the
    /// program and caches each result by path, null included. Prefabs are built by Prefab.Read with
    /// Host.buildingAsset set, so their objects stay out of Host.roots. Prefab.Read makes one
    /// object a line and parents it by indent. It collects field settings and applies them only
    /// after every line is made. A setting can therefore name any object in the same text by full
    /// path, path tail or name, or load an asset given with a leading $.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        private static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>An asset is read once and stays a template outside the scene; an unknown path gives null.</summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object found)) return found;
            string file = Path.Combine(folder, path);
            Object asset = null;
            if (File.Exists(file + ".prefab"))
            {
                bool was = Host.buildingAsset;
                Host.buildingAsset = true;
                try { asset = Prefab.Read(File.ReadAllText(file + ".prefab"))[0]; }
                finally { Host.buildingAsset = was; }
            }
            else if (File.Exists(file + ".wav")) asset = new AudioClip();
            else if (File.Exists(file + ".controller")) asset = new RuntimeAnimatorController();
            // A prefab keeps the name written on its first line here, unlike Unity, where a prefab
            // asset's root is named after its file.
            if (asset != null && !(asset is GameObject)) asset.name = Path.GetFileName(path);
            return loaded[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset = Load(path);
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return (T)(object)go.GetComponent(typeof(T));
            return asset as T;
        }
    }

    /// <summary>Builds objects from the prefab format; the example's scenes use it too.</summary>
    public static class Prefab
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Makes the objects of a text and returns its roots.</summary>
        public static List<GameObject> Read(string text)
        {
            var made = new List<KeyValuePair<string, GameObject>>();
            var stack = new List<GameObject>();
            var fields = new List<Tuple<Component, string, string>>();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw.TrimEnd();
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                int depth = (line.Length - line.TrimStart().Length) / 2;
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var go = new GameObject(words[0]);
                if (depth > 0) go.transform.parent = stack[depth - 1].transform;
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
                string path = string.Join("/", stack.Select(o => o.name));
                made.Add(new KeyValuePair<string, GameObject>(path, go));
                foreach (string word in words.Skip(1))
                {
                    if (word.StartsWith("#")) go.tag = word.Substring(1);
                    else if (word == "!") go.active = false;
                    else
                    {
                        int open = word.IndexOf('(');
                        string typeName = open < 0 ? word : word.Substring(0, open);
                        Component c = typeName == "Transform" ? go.transform : go.AddComponent(TypeOf(typeName));
                        if (open < 0) continue;
                        foreach (string pair in word.Substring(open + 1, word.Length - open - 2).Split(';'))
                        {
                            int eq = pair.IndexOf('=');
                            fields.Add(Tuple.Create(c, pair.Substring(0, eq), pair.Substring(eq + 1)));
                        }
                    }
                }
            }
            foreach (var f in fields) Set(f.Item1, f.Item2, f.Item3, made);
            return made.Select(p => p.Value).Where(go => go.transform.parent == null).ToList();
        }

        private static Type TypeOf(string name)
        {
            if (types.TryGetValue(name, out Type type)) return type;
            type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            if (type == null) throw new ArgumentException("no component type " + name);
            return types[name] = type;
        }

        /// <summary>Sets a field or property of a component from its text.</summary>
        public static void Set(Component c, string member, string text, List<KeyValuePair<string, GameObject>> made = null)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, all | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Value(f.FieldType, text, made)); return; }
                PropertyInfo p = t.GetProperty(member, all | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(c, Value(p.PropertyType, text, made)); return; }
            }
            throw new ArgumentException("no member " + member + " on " + c.GetType().Name);
        }

        private static object Value(Type type, string text, List<KeyValuePair<string, GameObject>> made)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            string[] items = text.StartsWith("[") ? text.Trim('[', ']').Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : null;
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Value(type.GetElementType(), items[i], made), i);
                return array;
            }
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                float[] n = items.Select(s => float.Parse(s, inv)).ToArray();
                Vector3 v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
                return type == typeof(Vector3) ? (object)v : (Vector2)v;
            }
            if (type == typeof(Color))
            {
                float[] n = items.Select(s => float.Parse(s, inv)).ToArray();
                return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
            }
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(string)) return text;
            if (!typeof(Object).IsAssignableFrom(type)) return Convert.ChangeType(text, type, inv);
            if (text == "null") return null;
            Object target;
            if (text.StartsWith("$")) target = Resources.Load(text.Substring(1));
            else
            {
                target = (made ?? new List<KeyValuePair<string, GameObject>>())
                    .FirstOrDefault(p => p.Key == text || p.Key.EndsWith("/" + text) || p.Value.name == text).Value;
                if (target == null) throw new ArgumentException("no object " + text + " in the file");
            }
            if (target is GameObject go && type != typeof(GameObject) && type != typeof(Object))
                return type == typeof(Transform) ? go.transform : go.GetComponent(type);
            return target;
        }
    }
}
