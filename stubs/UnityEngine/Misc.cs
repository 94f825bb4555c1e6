// Stand-in for Unity's UnityEngine assets and services (no rendering/physics/audio): Resources, Sprite, TextAsset,
// Application, Debug, Camera, Animator, colliders, renderers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    /// <summary>
    /// No art or prefabs ship, so Load gives a blank prefab GameObject (an asset: not in the scene) or a blank Sprite,
    /// named after the last path segment and cached per path. A TextAsset is the real file
    /// &lt;program folder&gt;/Resources/&lt;path&gt;.json or .txt (null when absent).
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset)) return LoadText(path);
            bool sprite = systemTypeInstance == typeof(Sprite);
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

    /// <summary>Real Unity values; the stand-in plays a phone (Android).</summary>
    public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        static string dataPath;
        /// <summary>Starts (and returns on Engine.Reset) as Android, the game's device: rewarded paths go through the ad.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>Defaults to &lt;current directory&gt;/save; the folder is created on use.</summary>
        public static string persistentDataPath
        {
            get { var p = dataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "save"); Directory.CreateDirectory(p); return p; }
            set => dataPath = value;
        }
        public static int targetFrameRate { get; set; } = -1;
    }

    /// <summary>Writes each message as a line to standard output.</summary>
    public static class Debug
    {
        static string S(object m) => m == null ? "Null" : m.ToString();
        public static void Log(object message) => Console.WriteLine(S(message));
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + S(message));
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>The Camera of the active scene object named "Main Camera" (added when that object has none); null when there is no such object.</summary>
        public static Camera main => Engine.FindActive("Main Camera")?.GetComponent<Camera>();
        public float orthographicSize { get; set; } = 5f;
    }

    /// <summary>Keeps the parameters it is given; animates nothing.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    /// <summary>Plain components: there is no physics.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public struct RaycastHit { }

    /// <summary>Draws nothing.</summary>
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { if (index >= points.Length) Array.Resize(ref points, index + 1); points[index] = position; }
        public Vector3 GetPosition(int index) => points[index];
    }
}
