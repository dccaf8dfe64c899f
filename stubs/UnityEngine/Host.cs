// Engine stand-in (stands for the Unity engine's player loop) and the small host-side API that the
// example and the tests drive it with: load a scene, run frames, tap, key, send, click, triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        private static readonly List<Tuple<int, string, string>> answers = new List<Tuple<int, string, string>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static bool building, buildingAsset, quit;
        private static int frames;

        /// <summary>Where printed lines go; every line is also kept in <see cref="Lines"/>.</summary>
        public static TextWriter Output = Console.Out;
        public static readonly List<string> Lines = new List<string>();
        public static bool Quit { get { return quit; } }

        public static void Print(string kind, string text)
        {
            string line = "[" + kind + "] " + text;
            Lines.Add(line);
            Output.WriteLine(line);
        }

        /// <summary>Registers the scene builder of a build index; it makes the scene's objects.</summary>
        public static void RegisterScene(int index, string name, Action build)
        {
            Application.builders[index] = build;
            Application.sceneNames[name] = index;
        }

        /// <summary>Forgets the scene, the saved preferences, time and input: a new start.</summary>
        public static void Reset()
        {
            foreach (Transform root in roots.ToList()) DestroyNow(root.gameObject);
            routines.Clear(); doomed.Clear(); answers.Clear(); Lines.Clear();
            PlayerPrefs.DeleteAll();
            Input.keys.Clear(); Input.tap = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.pending = null; quit = false;
        }

        public static void LoadScene(string scene)
        {
            if (int.TryParse(scene, out int index)) Application.LoadLevel(index);
            else Application.LoadLevel(scene);
            Frame();
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.frame); i++) Frame();
        }

        public static void Tap() { Input.tap = true; Frame(); Frame(); }

        public static void Key(KeyCode key) { Input.keys.Add(key); Frame(); Frame(); }

        /// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause to every active script.</summary>
        public static void Pause(bool paused)
        {
            foreach (GameObject go in ActiveObjects().ToList()) Send(go, "OnApplicationPause", paused, true);
            Frame();
        }

        /// <summary>The host calls a method by name, as a button binding or an animation event does.</summary>
        public static void Send(string path, string method, object arg = null)
        {
            Send(Find(path), method, arg, arg != null);
            Frame();
        }

        /// <summary>An NGUI click: the OnClick message.</summary>
        public static void Click(string path) { Send(path, "OnClick"); }

        /// <summary>Delivers a trigger message (Enter, Stay or Exit) between two objects' colliders.</summary>
        public static void Trigger(string kind, string path, string other)
        {
            GameObject a = Find(path), b = Find(other);
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (a.activeInHierarchy && b.activeInHierarchy && ca != null && cb != null && ca.enabled && cb.enabled)
            {
                // Trigger messages come only from this call. Nothing tests collider shapes or
                // sends OnTriggerStay2D every frame, unlike Unity's physics.
                Send(a, "OnTrigger" + kind + "2D", cb, true);
                Send(b, "OnTrigger" + kind + "2D", ca, true);
            }
            Frame();
        }

        /// <summary>Names joined by '/': the first object of the first name anywhere, active or not, then its children.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            Transform t = roots.ToList().SelectMany(r => r.Tree()).FirstOrDefault(x => x.name == parts[0]);
            for (int i = 1; t != null && i < parts.Length; i++) t = t.children.FirstOrDefault(c => c.name == parts[i]);
            if (t == null) throw new ArgumentException("no object " + path);
            return t.gameObject;
        }

        public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        public static IEnumerable<GameObject> Roots() { return roots.Select(t => t.gameObject).ToList(); }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(r => r.Tree()).Select(t => t.gameObject).Where(go => go.activeInHierarchy);
        }

        /// <summary>One frame: answers, physics, Start, Update, coroutines, LateUpdate, destroys, a scene load.</summary>
        public static void Frame()
        {
            foreach (var answer in answers.Where(a => a.Item1 == 1).ToList())
            {
                answers.Remove(answer);
                GameObject sdk = GameObject.Find("AndroidSDK");
                if (sdk == null) continue;
                Print("android->", answer.Item2 + "(" + answer.Item3 + ")");
                Send(sdk, answer.Item2, answer.Item3, true);
            }
            for (int i = 0; i < answers.Count; i++) answers[i] = Tuple.Create(answers[i].Item1 - 1, answers[i].Item2, answers[i].Item3);
            List<Component> live = ActiveObjects().SelectMany(go => go.components).ToList();
            // Bodies move exactly once per frame with the frame's scaled time, and FixedUpdate is
            // never sent. Unity instead steps physics on its own fixed timestep, calling
            // FixedUpdate zero or more times per frame.
            foreach (Rigidbody2D body in live.OfType<Rigidbody2D>()) body.Step();
            List<MonoBehaviour> scripts = live.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour mb in scripts)
                if (Running(mb) && !mb.started) { mb.started = true; Call(mb, "Start", null, false); }
            foreach (MonoBehaviour mb in scripts) if (Running(mb) && mb.started) Call(mb, "Update", null, false);
            foreach (Coroutine routine in routines.ToList()) Resume(routine);
            foreach (MonoBehaviour mb in scripts) if (Running(mb) && mb.started) Call(mb, "LateUpdate", null, false);
            for (int i = 0; i < doomed.Count; i++)
                doomed[i] = new KeyValuePair<Object, float>(doomed[i].Key, doomed[i].Value - Time.deltaTime);
            foreach (var pair in doomed.Where(d => d.Value <= 1e-4f).ToList()) { doomed.Remove(pair); DestroyNow(pair.Key); }
            Input.tap = false;
            Input.keys.Clear();
            frames++;
            if (Application.pending is int level) { Application.pending = null; Load(level); }
        }

        private static bool Running(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;
        }

        private static void Load(int index)
        {
            foreach (Transform root in roots.ToList()) if (!root.gameObject.kept) DestroyNow(root.gameObject);
            Application.loadedLevel = index;
            Print("scene", index + " " + Application.sceneNames.FirstOrDefault(p => p.Value == index).Key);
            List<Transform> before = roots.ToList();
            building = true;
            try { Application.builders[index](); }
            finally { building = false; }
            foreach (Transform root in roots.Except(before).ToList()) Activate(root.gameObject);
        }

        internal static void Answer(int frames, string method, string value)
        {
            answers.Add(Tuple.Create(frames, method, value));
        }

        // ---- lifecycle ----

        internal static void Activate(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Transform t in go.transform.Tree())
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components.ToList()) Wake(c);
            }
        }

        internal static void Wake(Component c)
        {
            if (c is AudioSource audio && audio.enabled && audio.playOnAwake && audio.clip != null) audio.Play();
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable", null, false); }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable", null, false);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform t in go.transform.Tree())
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    routines.RemoveAll(r => r.owner == mb);
                    Disable(mb);
                }
        }

        // ---- destroy and copy ----

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<Object, float>(obj, t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb) { routines.RemoveAll(r => r.owner == mb); Disable(mb); if (mb.awoken) Call(mb, "OnDestroy", null, false); }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject go = obj is Transform tr ? tr.gameObject : (GameObject)obj;
            if (go.activeInHierarchy) Deactivate(go);
            List<Transform> tree = go.transform.Tree().ToList();
            foreach (Transform t in tree)
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (mb.awoken) Call(mb, "OnDestroy", null, false);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else roots.Remove(go.transform);
            foreach (Transform t in tree)
            {
                t.gameObject.destroyed = true;
                foreach (Component comp in t.gameObject.components) comp.destroyed = true;
            }
        }

        /// <summary>A copy of a whole tree as a new root, named NAME(Clone), its references pointed at the copy.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            bool wasAsset = buildingAsset;
            buildingAsset = false;
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            buildingAsset = wasAsset;
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) { roots.Remove(go.transform); go.transform.parent = parent; }
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component clone = c.Clone();
                clone.gameObject = go;
                if (clone is MonoBehaviour mb) { mb.awoken = mb.started = mb.live = false; }
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array fresh = (Array)array.Clone();
                        for (int i = 0; i < fresh.Length; i++)
                            if (fresh.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) fresh.SetValue(me, i);
                        f.SetValue(c, fresh);
                    }
                    else if (value is IList list)
                    {
                        IList fresh = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list) fresh.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                        f.SetValue(c, fresh);
                    }
                    else if (value is IDictionary dictionary)
                    {
                        IDictionary fresh = (IDictionary)Activator.CreateInstance(value.GetType());
                        foreach (DictionaryEntry e in dictionary) fresh[e.Key] = e.Value;
                        f.SetValue(c, fresh);
                    }
                }
        }

        // ---- messages and coroutines ----

        internal static void Send(GameObject go, string method, object arg, bool hasArg)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Call(mb, method, arg, hasArg);
        }

        private static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[key] = found;
        }

        /// <summary>Calls a message method found by name on the most derived type; an exception is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg, bool hasArg)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { Convert(arg, m.GetParameters()[0].ParameterType) } : null);
                // Any message except Update that returns an IEnumerator is started as a coroutine.
                // That includes Awake, which Unity does not allow to run as a coroutine.
                if (result is IEnumerator routine && name != "Update") StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Report(mb.GetType().Name + "." + name, e.InnerException); }
        }

        private static object Convert(object arg, Type type)
        {
            if (arg == null || type.IsInstanceOfType(arg)) return arg;
            if (type.IsEnum) return Enum.Parse(type, arg.ToString());
            return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static void Report(string where, Exception e)
        {
            Print("error", where + ": " + e.GetType().Name + ": " + e.Message);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            routines.Add(co);
            Step(co);
            return co;
        }

        private static void Resume(Coroutine co)
        {
            if (!routines.Contains(co) || co.frame == frames) return;
            if (co.wait > 0) { co.wait -= Time.deltaTime; if (co.wait > 1e-4f) return; }
            Step(co);
        }

        private static void Step(Coroutine co)
        {
            try
            {
                while (co.stack.Count > 0)
                {
                    IEnumerator top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    object current = top.Current;
                    if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                    // Any yielded value other than a nested IEnumerator or WaitForSeconds waits
                    // exactly one frame. In Unity, by contrast, WaitForEndOfFrame resumes later in
                    // the same frame and a yielded Coroutine waits for that coroutine to finish.
                    co.wait = current is WaitForSeconds w ? w.seconds : 0;
                    co.frame = frames;
                    return;
                }
            }
            catch (Exception e) { Report(co.owner.GetType().Name + " coroutine", e); }
            routines.Remove(co);
        }
    }
}
