// Stand-in for the Unity engine's player loop (no engine here): scene list, life cycle, messages, coroutines, destroys, cloning, placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> pending = new List<Object>();
        internal static readonly List<KeyValuePair<float, Object>> timed = new List<KeyValuePair<float, Object>>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabMakers = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<Task> inflight = new List<Task>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static int sceneBuild, prefabBuild, defer, levelIndex = -1;
        internal static string levelName = "", pendingLevel;
        internal static bool inFrame;

        internal static List<GameObject> Collect(GameObject go, bool activeOnly, List<GameObject> list = null)
        {
            if (list == null) { list = new List<GameObject>(); if (activeOnly && !go.activeInHierarchy) return list; }
            list.Add(go);
            foreach (Transform c in go.trans.children.ToArray())
                if (!c.go.destroyed && (!activeOnly || c.go.activeFlag)) Collect(c.go, activeOnly, list);
            return list;
        }

        internal static List<GameObject> ActiveObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) if (!r.destroyed && r.activeFlag) Collect(r, true, list);
            return list;
        }

        internal static GameObject FindPath(string path, bool activeOnly)
        {
            string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in roots.ToArray())
            {
                if (root.destroyed || root.name != parts[0]) continue;
                Transform t = parts.Length == 1 ? root.trans : root.trans.Lookup(parts[1], false);
                if (t != null && (!activeOnly || t.go.activeInHierarchy)) return t.go;
            }
            return null;
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
        }

        internal static void Refresh(GameObject go)
        {
            if (defer > 0 || go.destroyed) return;
            foreach (GameObject g in Collect(go, false))
            {
                bool live = !g.destroyed && !g.trans.root.go.template && g.activeInHierarchy;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.destroyed) continue;
                    if (!live)
                    {
                        if (b.isOn) { b.isOn = false; Call(b, "OnDisable"); }
                        if (b.awoken) StopRoutines(b);
                        continue;
                    }
                    if (b.waking) continue;
                    if (!b.awoken) { b.awoken = b.waking = true; Call(b, "Awake"); b.waking = false; }
                    bool on = b.enabledFlag && !b.destroyed && g.activeInHierarchy;
                    if (on != b.isOn) { b.isOn = on; Call(b, on ? "OnEnable" : "OnDisable"); }
                }
            }
        }

        /// <summary>
        /// Unlike Unity, which leaves fields as they were serialized, a behaviour added to a
        /// placeholder object gets each of its null public GameObject, Transform or
        /// engine-component fields filled in. The value comes from the object that Lookup finds
        /// under it by the field's name: that object itself, its Transform, or its component of the
        /// field's type.
        /// </summary>
        internal static void FillFields(MonoBehaviour b)
        {
            Assembly stubs = typeof(Engine).Assembly;
            if (b.GetType().Assembly == stubs) return;
            foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (t != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Assembly == stubs)) continue;
                if (f.GetValue(b) != null) continue;
                Transform child = b.go.trans.Lookup(f.Name, true);
                f.SetValue(b, t == typeof(GameObject) ? child.go : t == typeof(Transform) ? child : (object)child.go.GetComponent(t));
            }
        }

        internal static MethodInfo Method(Type type, string name, bool hasArg, object value, bool strict = false)
        {
            MethodInfo[] found;
            if (!methods.TryGetValue((type, name), out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(All))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                methods[(type, name)] = found = list.ToArray();
            }
            foreach (MethodInfo m in found) if (Fits(m, hasArg, value)) return m;
            if (!strict) foreach (MethodInfo m in found) if (Fits(m, !hasArg, null)) return m;
            return null;
        }

        static bool Fits(MethodInfo m, bool hasArg, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (!hasArg) return ps.Length == 0;
            if (ps.Length != 1) return false;
            Type t = ps[0].ParameterType;
            return value == null ? !t.IsValueType || Nullable.GetUnderlyingType(t) != null : t.IsInstanceOfType(value);
        }

        internal static object Invoke(object target, MethodInfo m, object value)
        {
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value }); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        internal static void Report(Exception e)
        {
            // Exceptions thrown by messages and coroutines are kept in EngineHost.Exceptions as
            // well as logged, so a host or test can read them afterwards; Unity only logs them.
            EngineHost.Exceptions.Add(e);
            Debug.LogError(e);
        }

        internal static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name, false, null, true);
            if (m != null) Invoke(b, m, null);
        }

        internal static void Send(GameObject go, string name, bool hasArg, object value, SendMessageOptions options)
        {
            bool found = false;
            if (go != null && !go.destroyed && go.activeInHierarchy)
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo m = Method(c.GetType(), name, hasArg, value);
                    if (m == null) continue;
                    found = true;
                    Invoke(c, m, value);
                }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + (go == null ? "null" : go.name) + ")");
        }

        internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator e)
        {
            if (e == null) return null;
            if (b.destroyed || !b.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = b, e = e };
            routines.Add(r);
            r.Advance();
            return r.handle;
        }

        internal static void StopRoutines(MonoBehaviour b) { routines.RemoveAll(r => r.owner == b); }

        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator e;
            internal object wait;
            internal float until;
            internal int frame;
            internal readonly Coroutine handle = new Coroutine();

            internal bool Ready()
            {
                if (Time.frames <= frame) return false;
                if (wait is WaitForSeconds) return Time.now >= until;
                if (wait is Coroutine) return ((Coroutine)wait).done;
                if (wait is WWW) return ((WWW)wait).isDone;
                return true;
            }

            internal void Advance()
            {
                frame = Time.frames;
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Report(ex); more = false; }
                if (!more) { handle.done = true; routines.Remove(this); return; }
                object y = e.Current;
                if (y is IEnumerator) y = owner.StartCoroutine((IEnumerator)y);
                if (y is WaitForSeconds) until = Time.now + ((WaitForSeconds)y).seconds;
                wait = y;
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t > 0f) timed.Add(new KeyValuePair<float, Object>(Time.now + t, obj));
            else if (!pending.Contains(obj)) pending.Add(obj);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go != null)
            {
                List<GameObject> all = Collect(go, false);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray()) Kill(c);
                foreach (GameObject g in all) g.destroyed = true;
                if (go.trans.parentT != null) go.trans.parentT.children.Remove(go.trans); else roots.Remove(go);
                go.trans.parentT = null;
                return;
            }
            Component comp = o as Component;
            if (comp == null) { o.destroyed = true; return; }
            // Destroying a Transform is silently ignored here, whereas Unity refuses it with an
            // error in the console.
            if (comp is Transform) return;
            Kill(comp);
            comp.go.components.Remove(comp);
        }

        static void Kill(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !b.destroyed)
            {
                if (b.isOn) { b.isOn = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
                StopRoutines(b);
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }

        static void ProcessDestroys()
        {
            for (int i = 0; i < timed.Count; i++)
                if (timed[i].Key <= Time.now) { Destroy(timed[i].Value, 0f); timed.RemoveAt(i--); }
            while (pending.Count > 0)
            {
                Object[] list = pending.ToArray();
                pending.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
        }

        internal static void Frame()
        {
            inFrame = true;
            try
            {
                MonoBehaviour[] list = behaviours.ToArray();
                foreach (MonoBehaviour b in list)
                    if (!b.destroyed && b.isOn && !b.started) { b.started = true; Call(b, "Start"); }
                foreach (MonoBehaviour b in list)
                    if (!b.destroyed && b.isOn && b.started) Call(b, "Update");
                WaitForRequests();
                foreach (Routine r in routines.ToArray())
                    if (routines.Contains(r) && (r.owner.destroyed || !r.owner.go.activeInHierarchy)) routines.Remove(r);
                    else if (routines.Contains(r) && r.Ready()) r.Advance();
                ProcessDestroys();
                if (pendingLevel != null) { string name = pendingLevel; pendingLevel = null; LoadNow(name); }
            }
            finally
            {
                // After every frame, game time moves on by Time.deltaTime and real time by
                // Time.Step, however long the frame took, rather than following the clock as in
                // Unity; keys pressed through EngineHost.PressKey therefore last exactly one
                // frame.
                inFrame = false;
                Input.keys.Clear();
                Time.frames++;
                Time.now += Time.deltaTime;
                Time.real += Time.Step;
            }
        }

        /// <summary>
        /// Unlike Unity, which never stalls a frame on web requests, each frame here blocks on the
        /// tasks queued in inflight. It waits up to the seconds given in UNITY_REQUEST_WAIT, or 60
        /// when that is missing or not a number, and a faulted or unfinished task does not stop the
        /// frame.
        /// </summary>
        static void WaitForRequests()
        {
            Task[] tasks;
            lock (inflight) { tasks = inflight.ToArray(); inflight.Clear(); }
            double wait;
            if (!double.TryParse(Environment.GetEnvironmentVariable("UNITY_REQUEST_WAIT"), NumberStyles.Float, CultureInfo.InvariantCulture, out wait)) wait = 60;
            try { Task.WaitAll(tasks, TimeSpan.FromSeconds(wait)); } catch (AggregateException) { }
        }

        internal static void LoadLevel(string name)
        {
            if (inFrame) pendingLevel = name; else LoadNow(name);
        }

        internal static void LoadNow(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered"); return; }
            foreach (GameObject root in roots.ToArray()) if (!root.keep) DestroyNow(root);
            levelIndex = index;
            levelName = name;
            sceneBuild++;
            defer++;
            try { scenes[index].Value(); }
            finally { sceneBuild--; defer--; }
            foreach (GameObject root in roots.ToArray()) Refresh(root);
        }

        internal static GameObject Prefab(string path)
        {
            Object cached;
            if (assets.TryGetValue(path, out cached) && cached is GameObject && cached) return (GameObject)cached;
            GameObject go;
            prefabBuild++;
            sceneBuild++;
            try
            {
                Func<GameObject> make;
                if (prefabMakers.TryGetValue(path, out make)) go = make();
                else
                {
                    // A path with no registered maker never yields null as a missing asset does in
                    // Unity. Instead an object named after the last path segment is made, with the
                    // MonoBehaviour of that name attached when a loaded assembly has one.
                    go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                    Type script = ScriptType(go.name);
                    if (script != null) go.AddComponent(script);
                }
            }
            finally { prefabBuild--; sceneBuild--; }
            roots.Remove(go);
            go.template = true;
            assets[path] = go;
            return go;
        }

        static Type ScriptType(string name)
        {
            Type found;
            if (scripts.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters) { found = t; break; }
                if (found != null) break;
            }
            return scripts[name] = found;
        }

        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            if (map == null) map = new Dictionary<Object, Object>();
            GameObject copy;
            defer++;
            try
            {
                copy = CopyTree(src, null, map);
                copy.objName = src.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> p in map)
                    if (p.Key is Component && !(p.Key is Transform)) CopyFields((Component)p.Key, (Component)p.Value, map);
            }
            finally { defer--; }
            Refresh(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(s.name, parent, s.placeholder);
            g.activeFlag = s.activeFlag;
            g.tag = s.tag;
            map[s] = g;
            map[s.trans] = g.trans;
            g.trans.localPosition = s.trans.localPosition;
            g.trans.localScale = s.trans.localScale;
            g.trans.localEulerAngles = s.trans.localEulerAngles;
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(g, n);
                map[c] = n;
            }
            foreach (Transform child in s.trans.children.ToArray())
                if (!child.go.destroyed) CopyTree(child.go, g.trans, map);
            return g;
        }

        /// <summary>
        /// Unlike Unity's Instantiate, which copies only serialized fields, every instance field of
        /// the component's own classes is copied, private ones too, down to but not including
        /// MonoBehaviour, Behaviour or Component. Delegates and generic collections other than List
        /// keep the copy's freshly constructed value.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour) ((Behaviour)to).enabledFlag = ((Behaviour)from).enabledFlag;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                    if (!f.IsLiteral) f.SetValue(to, MapValue(f.GetValue(from), f.GetValue(to), map));
        }

        static object MapValue(object v, object fresh, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (v is Delegate) return fresh;
            Array a = v as Array;
            if (a != null)
            {
                Array b = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType && a.Rank == 1)
                    for (int i = 0; i < b.Length; i++) b.SetValue(MapValue(a.GetValue(i), null, map), i);
                return b;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object x in (IList)v) list.Add(MapValue(x, null, map));
                return list;
            }
            if (type.IsGenericType && v is IEnumerable) return fresh;
            return v;
        }
    }
}
