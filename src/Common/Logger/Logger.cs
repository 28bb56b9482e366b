namespace Common.Logger {
	/// <summary>
	/// The application's log (written to the Unity console).
	/// </summary>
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
