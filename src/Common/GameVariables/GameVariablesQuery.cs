/*
 * Reads name and value pairs from an XML file in StreamingAssets into a static dictionary the
 * first time any variable is asked for, and serves values from it after that. Get asserts that the
 * name exists. The typed getters parse that string, and the int and float ones use the invariant
 * culture, so decimals are written with a dot whatever the locale.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Common;
using Common.Xml;
using UnityEngine;

namespace Game {
	// From StreamingAssets/GameVariables.xml, loaded on first use. A variable the file doesn't have is an error.
	public static class GameVariablesQuery {
		private const string FILE_NAME = "GameVariables.xml";

		private const string VARIABLE = "Variable";
		private const string NAME = "name";
		private const string VALUE = "value";

		private static Dictionary<string, string> variables;

		public static string Get(string name) {
			Dictionary<string, string> map = GetVariables();
			string value;
			Assertion.Assert(map.TryGetValue(name, out value), "Game variable not found in " + FILE_NAME + ": " + name);
			return value;
		}

		public static int GetInt(string name) {
			return int.Parse(Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string name) {
			return float.Parse(Get(name), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static bool GetBool(string name) {
			return bool.Parse(Get(name));
		}

		private static Dictionary<string, string> GetVariables() {
			// Loaded lazily and then kept for the rest of the run, with no reload.
			if(variables == null) {
				variables = Load(Path.Combine(Application.streamingAssetsPath, FILE_NAME));
			}
			return variables;
		}

		// One entry a child of the document element.
		private static Dictionary<string, string> Load(string path) {
			// The first child of the parsed result is taken as the document element.
			SimpleXmlNode document = new SimpleXmlReader().Read(File.ReadAllText(path)).Children[0];
			Dictionary<string, string> map = new Dictionary<string, string>();
			foreach(SimpleXmlNode child in document.Children) {
				if(VARIABLE.Equals(child.TagName)) {
					// Values are trimmed, so surrounding whitespace in the file doesn't break
					// parsing; if a name is repeated, the last value wins.
					map[child.GetAttribute(NAME)] = child.GetAttribute(VALUE).Trim();
				}
			}
			return map;
		}
	}
}
