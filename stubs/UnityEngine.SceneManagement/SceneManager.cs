// Stand-in for Unity (UnityEngine.SceneManagement): SceneManager, Scene, LoadSceneMode.
// Scenes are not written: a load brings no objects, but the loaded scene names are remembered.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode {
		Single = 0,
		Additive = 1
	}

	public struct Scene {
		private readonly string sceneName;

		internal Scene(string name) { sceneName = name; }

		public string name { get { return sceneName; } }
		public bool isLoaded { get { return sceneName != null && SceneManager.IsLoaded(sceneName); } }
	}

	public static class SceneManager {
		private static readonly List<string> loaded = new List<string>();

		internal static bool IsLoaded(string name) { return loaded.Contains(name); }

		// For HostLoop.Reset (between tests): forget every loaded scene.
		internal static void Reset() { loaded.Clear(); }

		public static void LoadScene(string sceneName, LoadSceneMode mode) {
			if (mode == LoadSceneMode.Single) {
				loaded.Clear();
			}
			if (!loaded.Contains(sceneName)) {
				loaded.Add(sceneName);
			}
		}

		// A scene not loaded gives an invalid handle, as in Unity.
		public static Scene GetSceneByName(string name) {
			return loaded.Contains(name) ? new Scene(name) : new Scene(null);
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName) {
			loaded.Remove(sceneName);
			return new AsyncOperation();
		}

		public static AsyncOperation UnloadSceneAsync(Scene scene) {
			return UnloadSceneAsync(scene.name);
		}
	}
}
