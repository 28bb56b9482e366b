/*
 * Log is static but stores each message in the lazily created shared instance, then also writes it
 * to the Unity console. Clear, called on that instance, drops the stored lines.
 */
using System.Collections.Generic;

namespace Common.Logger {
	// A scratch log for debugging dumps: collects lines until cleared.
	public class QuickLogger {
		private static QuickLogger instance;

		public static QuickLogger Instance {
			get {
				if(instance == null) {
					instance = new QuickLogger();
				}
				return instance;
			}
		}

		private readonly List<string> lines = new List<string>();

		public static void Log(string message) {
			Instance.lines.Add(message);
			UnityEngine.Debug.Log(message);
		}

		public void Clear() {
			this.lines.Clear();
		}
	}
}
