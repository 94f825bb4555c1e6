// Stand-in for Unity's UnityEngine assets and services (no rendering/physics/audio): Resources, Sprite, TextAsset,
// Application, Debug, Camera, Animator, colliders, renderers, Screen, Input, SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        readonly string _text = "";
        public TextAsset() { }
        public TextAsset(string text) { _text = text ?? ""; }
        public string text => _text;
        public byte[] bytes => Encoding.UTF8.GetBytes(_text);
        public override string ToString() => _text;
    }

    /// <summary>
    /// No art or prefabs ship, so Load gives a blank prefab GameObject (an asset: not in the scene) or a blank Sprite,
    /// named after the last path segment and cached per path. A TextAsset is the real file
    /// &lt;program folder&gt;/Resources/&lt;path&gt;.json or .txt (null when absent).
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) => LoadText(path) ?? Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset)) return LoadText(path);
            if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return ((GameObject)Load(path, typeof(GameObject))).GetComponent(systemTypeInstance);
            bool sprite = systemTypeInstance == typeof(Sprite);
            if (!sprite && systemTypeInstance != typeof(GameObject) && systemTypeInstance != typeof(Object)) return null;
            string key = (sprite ? "s:" : "g:") + path;
            if (cache.TryGetValue(key, out var o) && o) return o;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (sprite) o = new Sprite { name = name };
            else
            {
                var g = new GameObject(name) { isAsset = true };
                Engine.roots.Remove(g.transform);
                o = g;
            }
            return cache[key] = o;
        }
        static TextAsset LoadText(string path)
        {
            foreach (var ext in new[] { ".json", ".txt" })
            {
                var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    /// <summary>Real Unity values; the stand-in plays the editor.</summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

    public static class Application
    {
        static string dataPath;
        internal static bool quit;
        /// <summary>Starts (and returns on Engine.Reset) as WindowsEditor, so the code's editor branches run.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        /// <summary>Defaults to &lt;current directory&gt;/save; the folder is created on use.</summary>
        public static string persistentDataPath
        {
            get { var p = dataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "save"); Directory.CreateDirectory(p); return p; }
            set => dataPath = value;
        }
        public static int targetFrameRate { get; set; } = -1;
        public static bool isPlaying => true;
        /// <summary>Ends GameConsole.Run after the current command.</summary>
        public static void Quit() => quit = true;
    }

    /// <summary>Writes each message as a line to standard output.</summary>
    public static class Debug
    {
        static string S(object m) => m == null ? "Null" : m.ToString();
        public static void Log(object message) => Console.WriteLine(S(message));
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + S(message));
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + S(message));
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public sealed class Camera : Behaviour
    {
        internal static Camera cached;
        /// <summary>The Camera of the active scene object named "Main Camera" (added when that object has none); null when there is no such object.</summary>
        public static Camera main
        {
            get
            {
                if (cached && cached.gameObject.activeInHierarchy && cached.gameObject.InScene && cached.name == "Main Camera") return cached;
                var g = Engine.FindActive("Main Camera");
                return cached = g is null ? null : g.GetComponent<Camera>();
            }
        }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
    }

    /// <summary>Keeps the parameters it is given and the last state played; animates nothing.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal string state;
        public float speed { get; set; } = 1f;
        T Get<T>(string name) => parameters.TryGetValue(name, out var v) && v is T t ? t : default;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => Get<bool>(name);
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => Get<int>(name);
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => state = stateName;
    }

    /// <summary>Plain components: there is no physics.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    /// <summary>Draws nothing.</summary>
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, Math.Max(0, value)); }
        public void SetPosition(int index, Vector3 position) { if (index >= points.Length) positionCount = index + 1; points[index] = position; }
        public Vector3 GetPosition(int index) => points[index];
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    /// <summary>No device input: nothing is pressed (the console drives the UI instead).</summary>
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static int touchCount => 0;
        public static float GetAxis(string axisName) => 0f;
    }

    public static class SystemInfo
    {
        /// <summary>A stable id of this machine.</summary>
        public static string deviceUniqueIdentifier => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }
}
