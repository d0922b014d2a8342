// Stand-in for the Unity engine's Object base (no engine here): names, Instantiate, deferred Destroy, null-equality of destroyed objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Names, copies and destruction of engine objects. A component's name is its GameObject's, and
    /// Destroy goes through Engine. A destroyed object equals null and converts to false, as in
    /// Unity. Instantiate of anything that is neither a GameObject nor a Component is a memberwise
    /// copy named with "(Clone)".
    /// </summary>
    public class Object
    {
        internal string objName;
        internal bool destroyed;

        public string name
        {
            get { Component c = this as Component; return c != null && c.go != null ? c.go.name : objName; }
            set { Component c = this as Component; if (c != null && c.go != null) c.go.name = value; else objName = value; }
        }

        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            if (go != null) return Engine.Clone(go, null);
            Component c = original as Component;
            if (c != null)
            {
                Dictionary<Object, Object> map = new Dictionary<Object, Object>();
                Engine.Clone(c.go, map);
                return map[c];
            }
            Object o = (Object)original.MemberwiseClone();
            o.objName = original.name + "(Clone)";
            return o;
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).go;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if ((object)a != null && (object)b != null) return (object)a == (object)b;
            return Dead(a) && Dead(b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !Dead(o); }

        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }
}
