// working replacement of the Unity engine: GameObject (components, active state, lookups).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>(); // scene objects, creation order
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, activeField = true;
        internal Transform tr;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool scene)
        {
            this.name = name;
            tr = new Transform { go = this };
            components.Add(tr);
            inScene = scene;
            if (scene) all.Add(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Takes any string; Unity throws for a tag that is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy { get { return activeField && (tr.parentT == null || tr.parentT.go.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            if (inScene && !destroyed) Host.SyncTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            // A [DisallowMultipleComponent] class (or subclass) is refused a second time, as Unity does.
            for (Type t = componentType; t != null; t = t.BaseType)
                if (t.IsDefined(typeof(DisallowMultipleComponent), false) && components.Exists(c => !c.destroyed && t.IsInstanceOfType(c)))
                {
                    Debug.LogError("Can't add component '" + componentType.Name + "' to " + name + ": it already has a " + t.Name);
                    return null;
                }
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            var c = AddRaw(componentType);
            if (inScene) { Host.Register(c); Host.Sync(c); }
            return c;
        }

        // Adds without lifecycle; a RectTransform replaces the plain Transform.
        internal Component AddRaw(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(tr)) return tr;
                var nt = (Transform)Activator.CreateInstance(type, true);
                tr.MoveTo(nt);
                return nt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var r = new List<T>();
            Collect(this, includeInactive, r, true);
            return r.Count > 0 ? r[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var r = new List<T>();
            Collect(this, includeInactive, r, false);
            return r.ToArray();
        }
        static void Collect<T>(GameObject g, bool includeInactive, List<T> into, bool first)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (var c in g.components)
                if (!c.destroyed && c is T) { into.Add((T)(object)c); if (first) return; }
            foreach (var child in g.tr.children)
            {
                Collect(child.go, includeInactive, into, first);
                if (first && into.Count > 0) return;
            }
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (var t = tr; t != null; t = t.parentT)
            {
                if (!includeInactive && !t.go.activeInHierarchy) continue;
                var c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a path split by '/' to reach a
        /// child.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var g in all)
                if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
            return null;
        }
    }
}
