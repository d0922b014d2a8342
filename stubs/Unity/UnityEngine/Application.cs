// Stand-in for the Unity engine's Application, Input and Handheld (no engine here): paths from settings, levels from the host's registered scenes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum KeyCode { Escape, Home }

    public enum FullScreenMovieControlMode { Hidden }

    public static class Application
    {
        internal static RuntimePlatform platformValue = RuntimePlatform.Android;
        internal static bool quit;

        public static string persistentDataPath { get { return Folder("UNITY_PERSISTENT_DATA_PATH", "persistent"); } }
        public static string dataPath { get { return Folder("UNITY_DATA_PATH", "data"); } }
        public static RuntimePlatform platform { get { return platformValue; } }
        public static int loadedLevel { get { return Engine.levelIndex; } }
        public static string loadedLevelName { get { return Engine.levelName; } }

        static string Folder(string variable, string name)
        {
            string path = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "unity", name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static void LoadLevel(string name) { Engine.LoadLevel(name); }

        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.scenes.Count) Engine.LoadLevel(Engine.scenes[index].Key);
            else Debug.LogError("Level " + index + " couldn't be loaded because it has not been registered");
        }

        /// <summary>
        /// Only sets a flag for the host to read; the process keeps running.
        /// </summary>
        public static void Quit() { quit = true; Debug.Log("Application.Quit"); }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// True for as long as the host keeps the key in the set, not only in the frame it went
        /// down as in Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Handheld
    {
        /// <summary>
        /// Plays nothing and always gives true.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie " + path);
            return true;
        }
    }
}
