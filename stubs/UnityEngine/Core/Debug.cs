// Stand-in for Unity (UnityEngine): Debug, the console log. Messages go to stdout, errors and exceptions to stderr.
using System;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }

		// Pauses the editor in Unity; there is no editor headless.
		public static void Break() { }
	}
}
