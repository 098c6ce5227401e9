// Stand-in for the Unity engine's UnityEngine.Debug, which only the engine provides.
// It writes each message as it is, one line: Log to standard output, LogWarning and LogError to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
