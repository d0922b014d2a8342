// Stand-in for the Unity player's host side (no engine here): the entry a host program or a test uses to register scenes/prefabs and run frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static RuntimePlatform Platform { get { return Application.platformValue; } set { Application.platformValue = value; } }

        public static bool QuitRequested { get { return Application.quit; } }

        public static IEnumerable<GameObject> Roots { get { return Engine.roots.ToArray(); } }

        public static GameObject Find(string path) { return Engine.FindPath(path, false); }

        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes.RemoveAll(s => s.Key == name);
            Engine.scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static void RegisterPrefab(string path, Func<GameObject> make) { Engine.prefabMakers[path] = make; }

        /// <summary>Makes a placeholder part a real one: a child looked up on it is found only if the code added it.</summary>
        public static void Solid(GameObject go) { go.placeholder = false; }

        public static void LoadScene(string name) { Engine.LoadNow(name); }

        public static void RunFrame() { Engine.Frame(); }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

        public static void PressKey(KeyCode key) { Input.keys.Add(key); }

        public static void Reset()
        {
            Engine.roots.Clear();
            Engine.behaviours.Clear();
            Engine.routines.Clear();
            Engine.pending.Clear();
            Engine.timed.Clear();
            Engine.scenes.Clear();
            Engine.prefabMakers.Clear();
            Engine.assets.Clear();
            lock (Engine.inflight) Engine.inflight.Clear();
            Engine.sceneBuild = Engine.prefabBuild = Engine.defer = 0;
            Engine.levelIndex = -1;
            Engine.levelName = "";
            Engine.pendingLevel = null;
            Engine.inFrame = false;
            Time.now = Time.real = 0f;
            Time.scale = 1f;
            Time.frames = 0;
            Input.keys.Clear();
            Application.quit = false;
            PlayerPrefs.values = null;
            Random.rng = new System.Random(0);
            Exceptions.Clear();
        }
    }
}
