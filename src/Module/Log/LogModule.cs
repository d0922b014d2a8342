namespace Module.Log
{
    /// <summary>
    /// The game's log entry points, written to the engine log.
    /// </summary>
    public static class LogModule
    {
        public static void DebugLog(string msg)
        {
            UnityEngine.Debug.Log(msg);
        }

        public static void ErrorLog(string msg)
        {
            UnityEngine.Debug.LogError(msg);
        }
    }
}
