// working replacement of the Unity engine: Transform hierarchy math and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = Vector3.one;
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentT == null ? lp : parentT.TransformPoint(lp); }
            set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            p = lp + lr * Vector3.Scale(ls, p);
            return parentT == null ? p : parentT.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT != null) p = parentT.InverseTransformPoint(p);
            p = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public void SetParent(Transform parent) { SetParent(parent, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (Dead(parent)) parent = null;
            if (ReferenceEquals(parent, parentT)) return;
            Vector3 wp = position, wsc = lossyScale;
            Quaternion wr = rotation;
            if (parentT != null) parentT.children.Remove(this);
            parentT = parent;
            if (parent != null) parent.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                var ps = parent == null ? Vector3.one : parent.lossyScale;
                ls = new Vector3(Div(wsc.x, ps.x), Div(wsc.y, ps.y), Div(wsc.z, ps.z));
            }
            if (go.inScene && !go.destroyed) Host.SyncTree(go);
        }

        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index outside 0 to childCount - 1 throws the List's ArgumentOutOfRangeException here,
        /// whereas Unity throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t == null) return null;
            }
            return t;
        }

        internal virtual void CopyLocal(Transform src) { lp = src.lp; lr = src.lr; ls = src.ls; }

        // Hands this transform's place (values, parent, children) to its replacement.
        internal void MoveTo(Transform nt)
        {
            nt.CopyLocal(this);
            nt.go = go;
            nt.parentT = parentT;
            if (parentT != null) parentT.children[parentT.children.IndexOf(this)] = nt;
            nt.children = children;
            foreach (var c in children) c.parentT = nt;
            children = new List<Transform>();
            go.components[go.components.IndexOf(this)] = nt;
            go.tr = nt;
            parentT = null;
            destroyed = true;
        }
    }

    // Unity's layout rule, without layout groups: rect size = sizeDelta + anchor span * parent size; the pivot sits at
    // anchoredPosition from the anchor reference point; localPosition stays the stored value.
    public sealed class RectTransform : Transform
    {
        Vector2 aMin = new Vector2(0.5f, 0.5f), aMax = new Vector2(0.5f, 0.5f), piv = new Vector2(0.5f, 0.5f), sd = new Vector2(100f, 100f);

        internal RectTransform() { }
        public Vector2 anchorMin { get { return aMin; } set { aMin = value; } }
        public Vector2 anchorMax { get { return aMax; } set { aMax = value; } }
        public Vector2 pivot { get { return piv; } set { piv = value; } }
        public Vector2 sizeDelta { get { return sd; } set { sd = value; } }

        Rect ParentRect { get { var p = parentT as RectTransform; return p != null ? p.rect : new Rect(0f, 0f, 0f, 0f); } }
        public Rect rect
        {
            get
            {
                var size = sd + Vector2.Scale(aMax - aMin, ParentRect.size);
                return new Rect(-piv.x * size.x, -piv.y * size.y, size.x, size.y);
            }
        }
        Vector2 AnchorRef
        {
            get
            {
                var pr = ParentRect;
                return pr.position + Vector2.Scale(aMin + Vector2.Scale(aMax - aMin, piv), pr.size);
            }
        }
        public Vector2 anchoredPosition
        {
            get { return (Vector2)lp - AnchorRef; }
            set { var r = AnchorRef; lp = new Vector3(value.x + r.x, value.y + r.y, lp.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { var a = anchoredPosition; return new Vector3(a.x, a.y, lp.z); }
            set { anchoredPosition = value; lp.z = value.z; }
        }
        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sd, piv); }
            set
            {
                var d = value - offsetMin;
                sd -= d;
                anchoredPosition += Vector2.Scale(d, Vector2.one - piv);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sd, Vector2.one - piv); }
            set
            {
                var d = value - offsetMax;
                sd += d;
                anchoredPosition += Vector2.Scale(d, piv);
            }
        }

        internal override void CopyLocal(Transform src)
        {
            base.CopyLocal(src);
            var r = src as RectTransform;
            if (r != null) { aMin = r.aMin; aMax = r.aMax; piv = r.piv; sd = r.sd; }
        }
    }
}
