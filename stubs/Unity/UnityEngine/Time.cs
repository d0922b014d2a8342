// Stand-in for the Unity engine's Time and Debug (no engine here): a fixed step per frame; logs to the console.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal const float Step = 1f / 30f;
        internal static float now, real, scale = 1f;
        internal static int frames;

        public static float deltaTime { get { return Step * scale; } }
        public static float time { get { return now; } }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
        public static float realtimeSinceStartup { get { return real; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }
}
