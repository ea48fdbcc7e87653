// working replacement of the Unity engine: Unity's serialized-field rule and Instantiate's tree cloning.
#pragma warning disable SYSLIB0050 // [Serializable]/[NonSerialized] are Unity's serialization markers here
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly HashSet<Type> bases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject) };

        // Engine types keep all their state; project types: public or [SerializeField], not static/readonly/[NonSerialized].
        internal static bool IsEngine(Type t) { return t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace == "TMPro"); }
        internal static bool Serialized(FieldInfo f, bool engine)
        {
            return !f.IsStatic && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !typeof(Delegate).IsAssignableFrom(f.FieldType) &&
                (engine || (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))));
        }
        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(object) && !bases.Contains(t); t = t.BaseType)
            {
                bool engine = IsEngine(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f, engine)) yield return f;
            }
        }
        internal static bool SerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t) &&
                !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
        }
        internal static bool Copyable(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Copyable(t.GetElementType());
            if (IsList(t)) return Copyable(t.GetGenericArguments()[0]);
            return SerializableClass(t);
        }
        internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
        internal static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }

        internal static T Instantiate<T>(T original, Transform parent, bool stays, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original is Component ? (original as Component).go : null);
            // Unlike Unity, whose Instantiate also clones other Objects such as a
            // ScriptableObject, this stub throws an ArgumentException for anything that is neither
            // a GameObject nor a Component.
            if (src == null) throw new ArgumentException("Instantiate: only GameObjects and Components can be cloned: " + original);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<Component>();
            var root = CloneTree(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            foreach (var c in pairs)
            {
                var copy = (Component)map[c];
                CopyFields(c, copy, map, 0);
                if (c is Behaviour) ((Behaviour)copy).enabledField = ((Behaviour)c).enabledField;
            }
            if (parent != null) root.tr.SetParent(parent, stays);
            if (place) { root.tr.position = position; root.tr.rotation = rotation; }
            EnterScene(root);
            Host.SyncTree(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> pairs)
        {
            var g = new GameObject(src.name, false) { tag = src.tag };
            g.activeField = src.activeField;
            map[src] = g;
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                if (c is Transform)
                {
                    if (c is RectTransform) g.AddRaw(typeof(RectTransform));
                    g.tr.CopyLocal((Transform)c);
                    map[c] = g.tr;
                    continue;
                }
                map[c] = g.AddRaw(c.GetType());
                pairs.Add(c);
            }
            if (parent != null) { g.tr.parentT = parent; parent.children.Add(g.tr); }
            foreach (var child in src.tr.children) CloneTree(child.go, g.tr, map, pairs);
            return g;
        }

        static void EnterScene(GameObject g)
        {
            g.inScene = true;
            GameObject.all.Add(g);
            foreach (var c in g.components) Host.Register(c);
            foreach (var child in g.tr.children) EnterScene(child.go);
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(src.GetType()))
                if (Copyable(f.FieldType)) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        // References into the cloned tree are remapped, other objects kept; arrays, lists and [Serializable] classes copied.
        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object) { object m; return map.TryGetValue(v, out m) ? m : v; }
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Array)
            {
                var a = (Array)v;
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return r;
            }
            if (IsList(t))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) r.Add(CopyValue(e, map, depth));
                return r;
            }
            if (depth > 10) return null;
            var copy = New(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
