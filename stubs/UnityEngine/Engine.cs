// Engine stand-in (stands for the Unity engine): time, input, saved preferences, scenes, sound,
// animation, 2D physics bodies, colliders and cameras, as plain in-memory work.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds, unlike Unity, where frame time is measured.
        /// </summary>
        public const float frame = 0.02f;
        public static float timeScale = 1;
        public static float deltaTime { get { return frame * timeScale; } }
        public static float unscaledDeltaTime { get { return frame; } }
    }

    /// <summary>
    /// Only Escape is named, unlike Unity's full key list, so other key names fail to parse.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool tap;
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && tap; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live only in memory and vanish with the process, unlike Unity, which stores
        /// them on the device.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, int> sceneNames = new Dictionary<string, int>();
        internal static int? pending;
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) { pending = index; }

        public static void LoadLevel(string name)
        {
            if (sceneNames.TryGetValue(name, out int index)) pending = index;
            else Debug.LogError("Level '" + name + "' is not in the build");
        }

        public static void Quit() { Host.Print("quit", "Application.Quit"); Host.quit = true; }
        public static void OpenURL(string url) { Host.Print("url", url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print("log", message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.Print("error", message == null ? "Null" : message.ToString()); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed settable fields, unlike Unity's read-only sizes of the real screen.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public void Play()
        {
            // Play only prints a line, and no sound is made.
            Host.Print("audio", (clip == null ? name : clip.name) + (AudioListener.volume == 0 ? " (muted)" : ""));
        }
    }

    /// <summary>Parameters only: clips and their events are assets, the host calls an event's method by name.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public class Rigidbody2D : Component
    {
        public const float gravity = 9.81f;
        public bool isKinematic;
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * Time.frame;
        }

        /// <summary>One physics step: gravity and motion while not kinematic.</summary>
        internal void Step()
        {
            if (isKinematic) return;
            // Bodies fall under plain gravity with no collisions, drag, mass or gravity scale,
            // unlike Unity's 2D physics.
            velocity = velocity + new Vector2(0, -gravity * Time.deltaTime);
            transform.position = transform.position + (Vector3)(velocity * Time.deltaTime);
        }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = Vector3.one;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>An orthographic projection into the camera's part of the screen, in pixels.</summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            // Camera rotation is ignored, unlike Unity, so the result holds only for an unrotated
            // camera.
            Vector3 local = point - transform.position;
            float pixelWidth = Screen.width * rect.width, pixelHeight = Screen.height * rect.height;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(rect.x * Screen.width + (local.x / halfWidth + 1) * pixelWidth / 2,
                rect.y * Screen.height + (local.y / halfHeight + 1) * pixelHeight / 2, local.z);
        }
    }

    /// <summary>A class of the Android side; UnityPlayer's currentActivity is the activity stand-in.</summary>
    public class AndroidJavaObject
    {
        /// <summary>
        /// These bodies are empty, so no Java method is called, unlike Unity.
        /// </summary>
        public virtual void Call(string method, params object[] args) { }
        public virtual void CallStatic(string method, params object[] args) { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string field)
        {
            if (className == "com.unity3d.player.UnityPlayer" && field == "currentActivity")
                return (T)(object)AndroidActivity.current;
            return default(T);
        }
    }

    /// <summary>
    /// Stand-in of the game's Android activity. It prints each call; answers reach the GameObject
    /// named AndroidSDK by SendMessage on the next frame, as UnitySendMessage does. initGameConfig
    /// answers with the host's config, pay is always unpaid, an ad opens and a frame later closes,
    /// and the exchange check refuses every code (no answer).
    /// </summary>
    public class AndroidActivity : AndroidJavaObject
    {
        internal static readonly AndroidActivity current = new AndroidActivity();
        /// <summary>The game config JSON the host hands in; none means OnInitCallback(null).</summary>
        public static string config;

        public override void Call(string method, params object[] args) { Answer(method, args); }
        public override void CallStatic(string method, params object[] args) { Answer(method, args); }

        private void Answer(string method, object[] args)
        {
            Host.Print("android", method + "(" + string.Join(", ", Array.ConvertAll(args, a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
            switch (method)
            {
                case "initGameConfig": Host.Answer(1, "OnInitCallback", config); break;
                case "pay": Host.Answer(1, "OnPayCallBack", "0"); break;
                case "showAds":
                    Host.Answer(1, "OnAdCallBack", "{\"code\":\"1\"}");
                    Host.Answer(2, "OnAdCallBack", "{\"code\":\"0\"}");
                    break;
            }
        }
    }
}
