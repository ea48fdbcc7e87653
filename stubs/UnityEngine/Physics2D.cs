// working replacement of the Unity engine: 2D colliders and point queries (Physics2D.RaycastAll/Raycast).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        static int lastStamp;
        [NonSerialized] internal int stamp = ++lastStamp;
        public Vector2 offset { get; set; }
        internal override void EnabledChanged() { if (enabled) stamp = ++lastStamp; base.EnabledChanged(); }
        public virtual bool OverlapPoint(Vector2 point) { return false; }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        // The box is tested in the transform's local space, so world position, z-rotation and lossy scale all apply.
        public override bool OverlapPoint(Vector2 point)
        {
            var t = transform;
            var s = t.lossyScale;
            if (s.x == 0f || s.y == 0f) return false;
            var l = t.InverseTransformPoint(new Vector3(point.x, point.y, t.position.z));
            return Mathf.Abs(l.x - offset.x) <= size.x / 2f && Mathf.Abs(l.y - offset.y) <= size.y / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector2 point { get; internal set; }
        public float distance { get { return 0f; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        // Point query (the direction is ignored: callers pass Vector2.zero). Hits are enabled colliders on active
        // objects containing the point, ordered by the hit object's SpriteRenderer sortingOrder (highest first, 0 when
        // it has none), then most recently created/enabled collider first.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            var hits = new List<Collider2D>();
            foreach (var g in GameObject.all)
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (var c in g.components)
                {
                    var col = c as Collider2D;
                    if (col != null && !col.destroyed && col.enabled && col.OverlapPoint(origin)) hits.Add(col);
                }
            }
            hits.Sort((a, b) => { int d = Order(b).CompareTo(Order(a)); return d != 0 ? d : b.stamp.CompareTo(a.stamp); });
            return hits.ConvertAll(c => new RaycastHit2D { collider = c, point = origin }).ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hits = RaycastAll(origin, direction);
            return hits.Length > 0 ? hits[0] : default(RaycastHit2D);
        }

        static int Order(Collider2D c)
        {
            var r = c.GetComponent<SpriteRenderer>();
            return r != null ? r.sortingOrder : 0;
        }
    }
}
