// Stand-in for Unity (UnityEngine): Resources. No asset is shipped headless: a load finds only what the start program
// registered under that path (Register, not Unity API: the prefabs the game keeps in Resources), else null as Unity for a missing path.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, Object asset) { assets[path] = asset; }

		public static Object Load(string path) {
			Object found;
			return assets.TryGetValue(path, out found) && found != null ? found : null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static void UnloadAsset(Object assetToUnload) { }
	}
}
