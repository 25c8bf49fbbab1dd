// Stands in for Unity's engine (UnityEngine): Transform — the hierarchy and the position/rotation/scale math.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp = Vector3.zero, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentField == null ? lp : parentField.TransformPoint(lp); }
            set { lp = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentField == null ? lr : parentField.rotation * lr; }
            set { lr = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentField == null ? ls : Vector3.Scale(parentField.lossyScale, ls); } }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = lr * Vector3.Scale(ls, position) + lp;
            return parentField == null ? p : parentField.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = parentField == null ? position : parentField.InverseTransformPoint(position);
            p = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(ls.x != 0f ? p.x / ls.x : 0f, ls.y != 0f ? p.y / ls.y : 0f, ls.z != 0f ? p.z / ls.z : 0f);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }
        public void Rotate(Vector3 eulerAngles) { lr = lr * Quaternion.Euler(eulerAngles); }
        public void Translate(Vector3 translation) { Translate(translation.x, translation.y, translation.z, Space.Self); }
        public void Translate(float x, float y, float z, Space relativeTo)
        {
            Vector3 v = new Vector3(x, y, z);
            position = position + (relativeTo == Space.Self ? rotation * v : v);
        }

        // Setting the parent keeps the world position, rotation and scale, as in Unity.
        public Transform parent
        {
            get { return parentField; }
            set
            {
                if (value == parentField) return;
                for (Transform t = value; t != null; t = t.parentField) if (t == this) return;
                Vector3 wp = position, sc = lossyScale;
                Quaternion wr = rotation;
                bool was = go.activeInHierarchy;
                if (parentField != null) parentField.children.Remove(this);
                parentField = value;
                if (value != null) value.children.Add(this);
                position = wp;
                rotation = wr;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                ls = new Vector3(ps.x != 0f ? sc.x / ps.x : sc.x, ps.y != 0f ? sc.y / ps.y : sc.y, ps.z != 0f ? sc.z / ps.z : sc.z);
                Engine.ActiveChanged(go, was);
            }
        }

        public Transform root { get { Transform t = this; while (t.parentField != null) t = t.parentField; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }

        // A path of child names separated by '/', inactive children included. On a blank placeholder a missing child
        // stands for one the scene or prefab holds: it is made blank under that name (and found again after).
        public Transform Find(string name) { return Find(name, true); }
        public Transform FindChild(string name) { return Find(name, true); }

        internal Transform Find(string name, bool makeOnBlank)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
                if (next == null)
                {
                    // Unity's Find gives null for any missing child. Here a new blank child is
                    // made instead, but only under a live blank placeholder and only for a
                    // non-empty name part, so a path such as "a//b" still ends with null.
                    if (!makeOnBlank || !t.go.blank || t.destroyed || part.Length == 0) return null;
                    GameObject g = new GameObject(part, t.go.isAsset) { blank = true };
                    g.tr.parentField = t;
                    t.children.Add(g.tr);
                    next = g.tr;
                }
                t = next;
            }
            return t;
        }

        /// <summary>
        /// This enumerates a copy of the child list, so reparenting children inside a foreach still
        /// visits each original child once. Unity's enumerator reads the live list by index and can
        /// skip children that way.
        /// </summary>
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
