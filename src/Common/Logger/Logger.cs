/*
 * Lazily creates one shared instance whose Log passes each message straight to
 * UnityEngine.Debug.Log.
 */
namespace Common.Logger {
	// Written to the Unity console.
	public class Logger {
		private static Logger instance;

		public static Logger GetInstance() {
			if(instance == null) {
				instance = new Logger();
			}
			return instance;
		}

		public void Log(string message) {
			UnityEngine.Debug.Log(message);
		}
	}
}
