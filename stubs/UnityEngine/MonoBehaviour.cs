// Stand-in for Unity's UnityEngine script host (no rendering/physics): Behaviour, MonoBehaviour, coroutines, Time,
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
        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Inv { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
        public bool IsInvoking() => Engine.invokes.Exists(i => ReferenceEquals(i.target, this));
        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => ReferenceEquals(i.target, this) && i.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines) if (ReferenceEquals(c.routine, routine)) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true; }
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double wait;
        internal Coroutine waitFor;
        internal bool done;
        internal int frame;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => Engine.Frame * timeScale;
        public static float fixedDeltaTime => Engine.Frame;
        public static float unscaledDeltaTime => Engine.Frame;
        public static float time => (float)Engine.now;
        public static float unscaledTime => (float)Engine.unscaled;
        public static float realtimeSinceStartup => (float)Engine.unscaled;
        public static int frameCount => Engine.frame;
    }

    /// <summary>
    /// The frame loop. Step(): Start (once, before a behaviour's first update), FixedUpdate, Update, due Invokes,
    /// coroutines, LateUpdate, on enabled behaviours of active scene objects (a snapshot taken at the frame's start,
    /// so objects made during a frame start next frame); then pending Destroys take effect.
    /// Exceptions thrown by game messages are logged (Debug.LogException) and kept in Errors, as Unity logs and goes on.
    /// </summary>
    public static class Engine
    {
        internal const float Frame = 0.02f;
        const double Eps = 1e-6;
        internal class Inv { public MonoBehaviour target; public string method; public double due, rate; }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Inv> invokes = new List<Inv>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(Object obj, double due)> timedDestroys = new List<(Object, double)>();
        internal static double now, unscaled;
        internal static int frame;

        /// <summary>Exceptions thrown by game code called from the engine (messages, Invoke, coroutines), oldest first.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Step()
        {
            frame++;
            now += Frame * Time.timeScale;
            unscaled += Frame;
            var list = new List<MonoBehaviour>();
            foreach (var r in roots.ToArray()) Collect(r, list);
            foreach (var m in list) Tick(m, null);
            foreach (var m in list) Tick(m, "FixedUpdate");
            foreach (var m in list) Tick(m, "Update");
            RunInvokes();
            RunCoroutines();
            foreach (var m in list) Tick(m, "LateUpdate");
            Flush();
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / Frame - Eps);
            for (int i = 0; i < n; i++) Step();
        }

        /// <summary>Clears the scene, invokes, coroutines, time, cached prefabs, Camera.main, the scene name, the platform and Random's seed.</summary>
        public static void Reset()
        {
            foreach (var r in roots) Kill(r.gameObject);
            foreach (var o in Resources.cache.Values) if (o is GameObject g) Kill(g); else o.destroyed = true;
            roots.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); timedDestroys.Clear(); Errors.Clear();
            Resources.cache.Clear();
            now = unscaled = 0; frame = 0; Time.timeScale = 1f;
            Camera.cached = null;
            SceneManager.active = SceneManager.FirstScene;
            Application.platform = RuntimePlatform.WindowsEditor;
            Application.quit = false;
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
        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var mi)) return mi;
            for (var x = t; x != null && mi == null; x = x.BaseType)
                mi = x.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(t, name)] = mi;
        }
        /// <summary>Calls a parameterless method by name, private ones too; an IEnumerator result runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour m, string name)
        {
            var mi = Method(m.GetType(), name);
            if (mi == null) return;
            try { if (mi.Invoke(m, null) is IEnumerator e) m.StartCoroutine(e); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }
        internal static void Report(Exception e) { Errors.Add(e); Debug.LogException(e); }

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
        internal static void Destroy(Object o, float t)
        {
            if (o is null) return;
            if (t > 0f) timedDestroys.Add((o, now + t)); else destroyQueue.Add(o);
        }
        static void Flush()
        {
            foreach (var d in timedDestroys.ToArray()) if (d.due <= now + Eps) { timedDestroys.Remove(d); destroyQueue.Add(d.obj); }
            while (destroyQueue.Count > 0)
            {
                var a = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in a) DestroyNow(o);
            }
        }
        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.InScene && g.activeInHierarchy) Activate(g, false);
                foreach (var m in g.GetComponentsInChildren<MonoBehaviour>(true)) if (m.awoken && !m.destroyed) Send(m, "OnDestroy");
                if (g.transform.parentT is null) roots.Remove(g.transform); else g.transform.parentT.children.Remove(g.transform);
                Kill(g);
            }
            else if (o is Transform) { }
            else if (o is Component c)
            {
                if (c is MonoBehaviour m && m.awoken)
                {
                    if (m.enabled && c.gameObject.InScene && c.gameObject.activeInHierarchy) Send(m, "OnDisable");
                    Send(m, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }
        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var ch in g.transform.children) Kill(ch.gameObject);
        }

        // ---- Invoke and coroutines ----
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.due > now + Eps) continue;
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                var mi = Method(i.target.GetType(), i.method);
                if (mi == null) { Debug.LogWarning("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called."); continue; }
                try { mi.Invoke(i.target, null); } catch (TargetInvocationException e) { Report(e.InnerException); }
            }
        }
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine, frame = frame };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; return; }
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); } catch (Exception e) { Report(e); c.done = true; return; }
                if (!more) { c.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: c.wait = now + w.seconds; return;
                    case IEnumerator e: c.stack.Push(e); continue;
                    case Coroutine o: c.waitFor = o; return;
                    default: return;
                }
            }
        }
        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.frame == frame || c.wait > now + Eps || (c.waitFor != null && !c.waitFor.done)) continue;
                c.waitFor = null;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Instantiate ----
        /// <summary>Deep copy: children, components and their fields; references into the copied hierarchy point to the copies,
        /// List/array/Dictionary fields become new collections, UnityEvents start empty, other references are shared.</summary>
        internal static Object Clone(Object original, Transform parent, bool place, Vector3 pos, Quaternion rot)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null) { var o = original.CloneRaw(); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<Object, Object>();
            var comps = new List<Component>();
            var g = CloneTree(src, map, comps);
            foreach (var c in comps) foreach (var f in Fields(c.GetType())) f.SetValue(c, Remap(f.GetValue(c), map));
            g.name = src.name + "(Clone)";
            Attach(g.transform, parent);
            if (place) { g.transform.position = pos; g.transform.rotation = rot; }
            if (g.InScene && g.activeInHierarchy) Activate(g, true);
            return map[original];
        }
        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map, List<Component> comps)
        {
            var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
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
                case Events.UnityEventBase: return Activator.CreateInstance(v.GetType());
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
