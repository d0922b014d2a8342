// Stand-in for the Unity engine's GameObject (no engine here): name, tag, active state, components, Find by name/path/tag, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform trans;
        internal bool placeholder, template, keep, activeFlag = true;

        /// <summary>
        /// Objects made while a scene or prefab builder runs (sceneBuild above zero) are
        /// placeholders, whose missing components are made up when asked for; Unity has no such
        /// kind of object.
        /// </summary>
        public GameObject(string name) : this(name, null, Engine.sceneBuild > 0) { }

        internal GameObject(string name, Transform parent, bool placeholder)
        {
            objName = name;
            this.placeholder = placeholder;
            template = parent != null ? parent.go.template : Engine.prefabBuild > 0;
            trans = new Transform();
            trans.go = this;
            components.Add(trans);
            if (parent != null) { trans.parentT = parent; parent.children.Add(trans); }
            else if (!template) Engine.roots.Add(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy { get { return activeFlag && (trans.parentT == null || trans.parentT.go.activeInHierarchy); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public Collider collider
        {
            get
            {
                Collider c = (Collider)Find(typeof(Collider));
                return c != null || !placeholder ? c : AddComponent<BoxCollider>();
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            activeFlag = value;
            Engine.Refresh(this);
        }

        Component Find(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            Component c = Find(type);
            // Unlike Unity, where a missing component gives null, a placeholder object makes the
            // asked-for concrete component on demand; GetComponentInChildren and the collider
            // property, which adds a BoxCollider, do the same.
            if (c == null && placeholder && !type.IsAbstract && typeof(Component).IsAssignableFrom(type)) c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T GetComponentInChildren<T>() where T : Component
        {
            foreach (GameObject go in Engine.Collect(this, true))
            {
                Component c = go.Find(typeof(T));
                if (c != null) return (T)c;
            }
            return placeholder && !typeof(T).IsAbstract ? AddComponent<T>() : null;
        }

        public T[] GetComponents<T>() where T : Component { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Engine.Collect(this, true))
                foreach (Component c in go.components) if (c is T && !c.destroyed) list.Add((T)c);
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return null;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Engine.Attach(this, c);
            if (placeholder && c is MonoBehaviour) Engine.FillFields((MonoBehaviour)c);
            Engine.Refresh(this);
            return c;
        }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, true, value, options); }

        public static GameObject Find(string name)
        {
            if (name.Contains("/")) return Engine.FindPath(name, true);
            foreach (GameObject go in Engine.ActiveObjects()) if (go.name == name) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.ActiveObjects()) if (go.tag == tag) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    }
}
