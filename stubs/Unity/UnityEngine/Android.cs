// Stand-in for the Unity engine's Android bridge (no device, no SDK here): calls are logged and return defaults or what the host set as the SDK's answer; a payment ends unpaid.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        /// <summary>The platforms' pay calls and the "payment failed" answer their SDK sends to the helper object.</summary>
        static readonly Dictionary<string, string[]> unpaid = new Dictionary<string, string[]>
        {
            { "ndPayfor", new[] { "PayResultDiamond", "-18003" } },
            { "doSdkPay", new[] { "Android360PayforDiamondResult", "1" } },
            { "payforDiamond", new[] { "AndroidAlipaysFinishPay", "resultStatus={4006};memo={};result={}" } },
        };

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
            string[] answer;
            GameObject helper = GameObject.Find("AndroidHelper");
            if (unpaid.TryGetValue(methodName, out answer) && helper != null) helper.SendMessage(answer[0], answer[1]);
        }

        /// <summary>
        /// Calls no Java: it gives the value the host put in answers under this method name, or
        /// else a new AndroidJavaObject when that type is asked for, or else the default, such as
        /// null or 0.
        /// </summary>
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Log(methodName, args);
            object answer;
            if (answers.TryGetValue(methodName, out answer)) return (ReturnType)Convert.ChangeType(answer, typeof(ReturnType), CultureInfo.InvariantCulture);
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
        /// <summary>
        /// Attaches nothing and always gives 0.
        /// </summary>
        public static int AttachCurrentThread() { return 0; }
    }
}
