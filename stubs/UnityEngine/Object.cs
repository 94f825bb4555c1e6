// Stand-in for Unity's UnityEngine scene objects (no rendering/physics): Object, GameObject, Component, Transform, RectTransform.
// A lookup that finds nothing makes what it looked for, blank (there are no scene or prefab assets).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }
        internal Object CloneRaw() => (Object)MemberwiseClone();

        static bool Dead(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the current frame, or of the next Engine.Step when called between frames.</summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static Object Instantiate(Object original) => Engine.Clone(original, null);
        public static Object Instantiate(Object original, Transform parent) => Engine.Clone(original, parent);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var l = new List<T>();
            // Only components are collected, so FindObjectsOfType<GameObject>() gives an empty
            // array here, unlike Unity, which returns the active GameObjects.
            foreach (var r in Engine.roots.ToArray()) foreach (var c in r.gameObject.GetComponentsInChildren<Component>()) if (c is T t) l.Add(t);
            return l.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset, active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { go = this };
            components.Add(transform);
            Engine.roots.Add(transform);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);
        /// <summary>False for a Resources prefab (an asset) and its children, and for destroyed objects.</summary>
        internal bool InScene => !destroyed && !transform.root.gameObject.isAsset;
        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (InScene && was != activeInHierarchy) Engine.Activate(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour m && InScene && activeInHierarchy)
            {
                m.awoken = true;
                Engine.Send(m, "Awake");
                if (m.enabled && !m.destroyed) Engine.Send(m, "OnEnable");
            }
            return c;
        }

        /// <summary>The first T on the object; when there is none, a T is added (as if the prefab held it), unless T is abstract or an interface.</summary>
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            // When no component matches, a concrete component type is added and returned, unlike
            // Unity, whose GetComponent returns null when nothing matches.
            return type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type) ? null : AddComponent(type);
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in components) if (c is T t) l.Add(t);
            return l.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false) { var a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default; }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(this, l, includeInactive);
            return l.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> l, bool all)
        {
            foreach (var c in g.components) if (c is T t) l.Add(t);
            foreach (var ch in g.transform.children) if (all || ch.gameObject.active) Collect(ch.gameObject, l, all);
        }

        /// <summary>The active scene object of that name (any depth), else a new blank root object of that name.</summary>
        public static GameObject Find(string name) => Engine.FindActive(name) ?? new GameObject(name);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        /// <summary>Tags are set in the editor; here every object is untagged.</summary>
        public string tag => "Untagged";
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => parentT is null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT is null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT is null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentT is null ? v : parentT.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT is not null) p = parentT.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        public Transform parent => parentT;
        public Transform root => parentT is null ? this : parentT.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var g = gameObject;
            bool was = g.InScene && g.activeInHierarchy;
            Vector3 wp = position; Quaternion wr = rotation;
            Engine.Attach(this, p);
            // Only position and rotation are restored, and localScale is left as it was, unlike
            // Unity, which also adjusts localScale to keep the world scale.
            if (worldPositionStays) { position = wp; rotation = wr; }
            bool now = g.InScene && g.activeInHierarchy;
            if (was != now) Engine.Activate(g, now);
        }
        List<Transform> Siblings() => parentT?.children ?? (Engine.roots.Contains(this) ? Engine.roots : new List<Transform> { this });
        public void SetAsLastSibling() { var l = Siblings(); l.Remove(this); l.Add(this); }

        /// <summary>Walks child names along "a/b/c"; a missing step is created as a blank child of that name.</summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in t.children) if (c.name == part) { next = c; break; }
                // A missing step is created, unlike Unity, whose Transform.Find returns null when
                // any step of the path is missing.
                if (next is null) { next = new GameObject(part).transform; next.SetParent(t, false); }
                t = next;
            }
            return t;
        }
    }

    /// <summary>Every GameObject's transform is a RectTransform, so GetComponent&lt;RectTransform&gt;() works everywhere.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);
        internal void CopyFrom(RectTransform o)
        {
            localPosition = o.localPosition; localRotation = o.localRotation; localScale = o.localScale;
            sizeDelta = o.sizeDelta;
        }
    }
}
