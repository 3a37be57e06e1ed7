// Stand-in for Unity's Debug (the engine cannot be had here): the console is standard output, one line a message.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Log("Error: " + message);
        }

        // The script's own frames, not the engine's reflection call.
        public static void LogException(Exception exception)
        {
            string text = exception.GetType().Name + ": " + exception.Message;
            string[] lines = (exception.StackTrace ?? "").Split('\n');
            for (int i = 0; i < lines.Length && !lines[i].Contains("System.Reflection.") && !lines[i].Contains("InvokeStub_"); i++)
            {
                if (lines[i].Trim().Length > 0)
                    text += Environment.NewLine + lines[i].TrimEnd('\r');
            }
            Log("Exception: " + text);
        }

        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void ClearDeveloperConsole()
        {
        }
    }
}
