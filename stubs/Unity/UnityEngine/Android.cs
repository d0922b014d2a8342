// Stand-in for the Unity engine's Android bridge (no device, no SDK here): calls are logged and return defaults; nothing ever calls back.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) { Log(methodName, args); }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return Make<ReturnType>(className + "." + methodName + "()");
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Debug.Log("Android: " + className + "." + fieldName);
            return Make<FieldType>(className + "." + fieldName);
        }

        static T Make<T>(string name)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
        }

        void Log(string methodName, object[] args)
        {
            Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
    }
}
