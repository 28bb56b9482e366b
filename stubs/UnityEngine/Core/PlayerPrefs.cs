// Stand-in for Unity (UnityEngine): PlayerPrefs, small saved settings, kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		// key -> [kind ("int", "float" or "string"), value written invariantly]
		static Dictionary<string, string[]> entries;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		// Read again when the persistent data folder has been changed.
		static Dictionary<string, string[]> Entries {
			get {
				string path = FilePath;
				if (entries == null || loadedFrom != path) {
					entries = File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))
						: new Dictionary<string, string[]>();
					loadedFrom = path;
				}
				return entries;
			}
		}

		static void Set(string key, string kind, string value) {
			Entries[key] = new[] { kind, value };
			// Each set writes the whole file straight away, unlike Unity, which writes PlayerPrefs
			// to disk only on Save or when the application quits.
			Save();
		}

		static string Get(string key, string kind) {
			string[] entry;
			return Entries.TryGetValue(key, out entry) && entry[0] == kind ? entry[1] : null;
		}

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			string v = Get(key, "int");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) {
			string v = Get(key, "float");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

		public static bool HasKey(string key) { return Entries.ContainsKey(key); }

		public static void Save() {
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Entries));
		}
	}
}
