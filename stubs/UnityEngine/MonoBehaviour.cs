// Stand-in for Unity's UnityEngine script host (no rendering/physics): Behaviour, MonoBehaviour, Time,
// and Engine, the frame loop that Unity's player would run (Step = one 0.02 s frame; Reset = a fresh empty scene).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.InScene && gameObject.activeInHierarchy) Engine.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add(new Engine.Inv { target = this, method = methodName, due = Engine.now + time });
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
    }

    public static class Time
    {
        /// <summary>
        /// Always the fixed 0.02, unlike Unity, where deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => Engine.Frame;
        public static float fixedDeltaTime => Engine.Frame;
    }

    /// <summary>
    /// The frame loop. Step(): Start (once, before a behaviour's first update), FixedUpdate, Update, due Invokes,
    /// LateUpdate, on enabled behaviours of active scene objects (a snapshot taken at the frame's start,
    /// so objects made during a frame start next frame); then pending Destroys take effect.
    /// Exceptions thrown by game messages are logged (Debug.LogException) and kept in Errors, as Unity logs and goes on.
    /// </summary>
    public static class Engine
    {
        internal const float Frame = 0.02f;
        const double Eps = 1e-6;
        internal class Inv { public MonoBehaviour target; public string method; public double due; }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<Object> destroyQueue = new List<Object>();
        internal static double now;

        /// <summary>Exceptions thrown by game code called from the engine (messages, Invoke), oldest first.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Step()
        {
            now += Frame;
            var list = new List<MonoBehaviour>();
            foreach (var r in roots.ToArray()) Collect(r, list);
            foreach (var m in list) Tick(m, null);
            // FixedUpdate runs exactly once per Step here, unlike Unity, where one frame may run
            // it zero times or several times.
            foreach (var m in list) Tick(m, "FixedUpdate");
            foreach (var m in list) Tick(m, "Update");
            RunInvokes();
            foreach (var m in list) Tick(m, "LateUpdate");
            Flush();
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / Frame - Eps);
            for (int i = 0; i < n; i++) Step();
        }

        /// <summary>Clears the scene, invokes, time, cached prefabs, the scene name, the platform and Random's seed.</summary>
        public static void Reset()
        {
            foreach (var r in roots) Kill(r.gameObject);
            foreach (var o in Resources.cache.Values) if (o is GameObject g) Kill(g); else o.destroyed = true;
            roots.Clear(); invokes.Clear(); destroyQueue.Clear(); Errors.Clear();
            Resources.cache.Clear();
            now = 0;
            SceneManager.active = SceneManager.FirstScene;
            Application.platform = RuntimePlatform.Android;
            Random.InitState(0);
        }

        static void Collect(Transform t, List<MonoBehaviour> list)
        {
            if (!t.gameObject.active) return;
            foreach (var c in t.gameObject.components) if (c is MonoBehaviour m) list.Add(m);
            foreach (var ch in t.children) Collect(ch, list);
        }
        static bool Live(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy && m.gameObject.InScene;
        static void Tick(MonoBehaviour m, string message)
        {
            if (!Live(m)) return;
            if (!m.started) { m.started = true; Send(m, "Start"); if (!Live(m)) return; }
            if (message != null) Send(m, message);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var mi)) return mi;
            for (var x = t; x != null && mi == null; x = x.BaseType)
                mi = x.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(t, name)] = mi;
        }
        /// <summary>Calls a parameterless method by name, private ones too.</summary>
        internal static void Send(MonoBehaviour m, string name)
        {
            var mi = Method(m.GetType(), name);
            if (mi == null) return;
            // A message declared as an IEnumerator only builds the iterator here, so its body
            // never runs. Unity instead starts such a Start as a coroutine.
            try { mi.Invoke(m, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }
        static void Report(Exception e) { Errors.Add(e); Debug.LogException(e); }

        /// <summary>g's activeInHierarchy has just changed: Awake (first time) and OnEnable, or OnDisable, down its active subtree.</summary>
        internal static void Activate(GameObject g, bool on)
        {
            foreach (var c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour m) || m.destroyed) continue;
                if (on)
                {
                    if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
                    if (m.enabled && !m.destroyed) Send(m, "OnEnable");
                }
                else if (m.awoken && m.enabled) Send(m, "OnDisable");
            }
            foreach (var ch in g.transform.children.ToArray()) if (ch.gameObject.active) Activate(ch.gameObject, on);
        }

        internal static void Attach(Transform t, Transform p)
        {
            if (t.parentT is null) roots.Remove(t); else t.parentT.children.Remove(t);
            t.parentT = p;
            if (p is not null) p.children.Add(t);
            else if (!t.gameObject.isAsset) roots.Add(t);
        }

        internal static GameObject FindActive(string name)
        {
            foreach (var r in roots.ToArray()) { var g = FindActive(r, name); if (g is not null) return g; }
            return null;
        }
        static GameObject FindActive(Transform t, string name)
        {
            if (!t.gameObject.active) return null;
            if (t.name == name) return t.gameObject;
            foreach (var c in t.children) { var g = FindActive(c, name); if (g is not null) return g; }
            return null;
        }

        // ---- Destroy ----
        internal static void Destroy(Object o)
        {
            if (o is not null) destroyQueue.Add(o);
        }
        static void Flush()
        {
            while (destroyQueue.Count > 0)
            {
                var a = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in a) DestroyNow(o);
            }
        }
        /// <summary>The game destroys GameObjects only.</summary>
        static void DestroyNow(Object o)
        {
            var g = (GameObject)o;
            if (g.destroyed) return;
            if (g.InScene && g.activeInHierarchy) Activate(g, false);
            if (g.transform.parentT is null) roots.Remove(g.transform); else g.transform.parentT.children.Remove(g.transform);
            // No OnDestroy message is sent, unlike Unity, which sends OnDestroy to destroyed
            // behaviours that had been awoken.
            Kill(g);
        }
        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var ch in g.transform.children) Kill(ch.gameObject);
        }

        // ---- Invoke ----
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.due > now + Eps) continue;
                invokes.Remove(i);
                var mi = Method(i.target.GetType(), i.method);
                if (mi == null) { Debug.LogWarning("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called."); continue; }
                try { mi.Invoke(i.target, null); } catch (TargetInvocationException e) { Report(e.InnerException); }
            }
        }

        // ---- Instantiate ----
        /// <summary>Deep copy: children, components and their fields; references into the copied hierarchy point to the copies,
        /// List/array/Dictionary fields become new collections, UnityEvents start empty, other references are shared.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            var src = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var comps = new List<Component>();
            var g = CloneTree(src, map, comps);
            foreach (var c in comps) foreach (var f in Fields(c.GetType())) f.SetValue(c, Remap(f.GetValue(c), map));
            g.name = src.name + "(Clone)";
            Attach(g.transform, parent);
            if (g.InScene && g.activeInHierarchy) Activate(g, true);
            return g;
        }
        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map, List<Component> comps)
        {
            var g = new GameObject(s.name) { active = s.active };
            map[s] = g;
            map[s.transform] = g.transform;
            ((RectTransform)g.transform).CopyFrom((RectTransform)s.transform);
            foreach (var c in s.components)
            {
                if (c is Transform) continue;
                var k = (Component)c.CloneRaw();
                k.go = g;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                g.components.Add(k);
                map[c] = k;
                comps.Add(k);
            }
            foreach (var ch in s.transform.children) Attach(CloneTree(ch.gameObject, map, comps).transform, g.transform);
            return g;
        }
        static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();
        static List<FieldInfo> Fields(Type t)
        {
            if (fields.TryGetValue(t, out var l)) return l;
            l = new List<FieldInfo>();
            for (var x = t; x != typeof(MonoBehaviour) && x != typeof(Behaviour) && x != typeof(Component); x = x.BaseType)
                foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) l.Add(f);
            return fields[t] = l;
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var r) ? r : o;
                case Events.UnityEvent: return Activator.CreateInstance(v.GetType());
                case Array a:
                    var b = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < b.Length; i++) b.SetValue(Remap1(b.GetValue(i), map), i);
                    return b;
            }
            var t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) n.Add(Remap1(e, map));
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) return Activator.CreateInstance(t, v);
            return v;
        }
        static object Remap1(object e, Dictionary<Object, Object> map) => e is Object o && map.TryGetValue(o, out var r) ? r : e;
    }
}
