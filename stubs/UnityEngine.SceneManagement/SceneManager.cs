// Stand-in for Unity (UnityEngine.SceneManagement): SceneManager, Scene, LoadSceneMode.
// Scene files are not written: a load brings no objects of its own; the loaded scene names are remembered and sceneLoaded
// is raised, where the start program builds the objects of the scenes it knows under a root object of the scene's name.
// Unloading destroys the root objects of that name.
using System.Collections.Generic;
using UnityEngine.Events;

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

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		// For HostLoop.Reset (between tests): forget every loaded scene and who builds them.
		internal static void Reset() {
			loaded.Clear();
			sceneLoaded = null;
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode) {
			if (mode == LoadSceneMode.Single) {
				loaded.Clear();
			}
			if (!loaded.Contains(sceneName)) {
				loaded.Add(sceneName);
			}
			if (sceneLoaded != null) sceneLoaded(new Scene(sceneName), mode);
		}

		// A scene not loaded gives an invalid handle, as in Unity.
		public static Scene GetSceneByName(string name) {
			return loaded.Contains(name) ? new Scene(name) : new Scene(null);
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName) {
			loaded.Remove(sceneName);
			foreach (Transform root in HostLoop.RootTransforms.ToArray()) {
				if (root.gameObject.name == sceneName) Object.Destroy(root.gameObject);
			}
			return new AsyncOperation();
		}

		public static AsyncOperation UnloadSceneAsync(Scene scene) {
			return UnloadSceneAsync(scene.name);
		}
	}
}
