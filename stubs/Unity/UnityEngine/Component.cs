// Stand-in for the Unity engine's Component, Behaviour and Transform (no engine here): hierarchy, path lookup, enabled state.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.trans; } }
        public Animation animation { get { return go.animation; } }
        public Collider collider { get { return go.collider; } }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }

        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (go != null) Engine.Refresh(go);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        internal Transform() { }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                // Unlike Unity, setting a parent keeps localPosition as it is, so the world
                // position changes with the new parent.
                if ((object)value == parentT || destroyed) return;
                if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(go);
                parentT = value;
                if (value != null) value.children.Add(this); else if (!go.template) Engine.roots.Add(go);
                Engine.Refresh(go);
            }
        }

        public Transform root { get { return parentT == null ? this : parentT.root; } }

        public Vector3 lossyScale
        {
            get { Vector3 s = parentT == null ? Vector3.one : parentT.lossyScale; return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z); }
        }

        public Vector3 position
        {
            get
            {
                if (parentT == null) return localPosition;
                Vector3 s = parentT.lossyScale;
                // Only the parents' scale is applied and rotation is ignored, unlike Unity, where
                // a rotated parent also turns the child's position.
                return parentT.position + new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
            }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale, p = parentT.position;
                localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
            }
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// When the object has its placeholder flag set, a missing path part is made as a new child
        /// instead of giving null as Unity does.
        /// </summary>
        public Transform Find(string name) { return Lookup(name, go.placeholder); }

        public Transform FindChild(string name) { return Lookup(name, go.placeholder); }

        internal Transform Lookup(string path, bool create)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children) if (c.go.name == part) { next = c; break; }
                if (next == null)
                {
                    if (!create || !t.go.placeholder) return null;
                    next = new GameObject(part, t, true).trans;
                }
                t = next;
            }
            return t;
        }

        public void DetachChildren()
        {
            foreach (Transform c in children.ToArray()) c.parent = null;
        }

        public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
