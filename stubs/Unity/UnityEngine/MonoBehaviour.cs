// Stand-in for the Unity engine's MonoBehaviour and coroutine yields (no engine here): life-cycle flags and coroutines run by the frame loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Hands coroutines to Engine; by name, finds the method by reflection, or logs an error and
    /// returns null.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isOn, waking;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.Method(GetType(), methodName, false, null);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[1]));
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction { }
}
