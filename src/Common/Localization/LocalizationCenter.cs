using System.Collections.Generic;
using System.IO;
using Common.Signal;
using Common.Xml;
using UnityEngine;

namespace Game {
	// From StreamingAssets/Terms.xml, loaded on first use: one Language element a language, in the order of the game menu's
	// list; the menu's CHANGE_LANGUAGE ("Index") switches it. A term the file doesn't have translates to its own id.
	public static class LocalizationCenter {
		private const string FILE_NAME = "Terms.xml";

		private const string TERM = "Term";
		private const string KEY = "key";
		private const string NAME = "name";

		private static Dictionary<string, string> terms;
		private static int languageIndex;

		static LocalizationCenter() {
			GameSignals.CHANGE_LANGUAGE.AddListener(OnChangeLanguage);
		}

		public static string GetTranslation(string termId) {
			if(termId == null) {
				return null;
			}

			string text;
			if(GetTerms().TryGetValue(termId, out text)) {
				return text;
			}
			return termId;
		}

		private static void OnChangeLanguage(ISignalParameters parameters) {
			languageIndex = (int)parameters.GetParameter("Index");
			terms = null;
			GetTerms();
			GameSignals.LANGUAGE_CHANGED.Dispatch();
		}

		private static Dictionary<string, string> GetTerms() {
			if(terms == null) {
				terms = Load(Path.Combine(Application.streamingAssetsPath, FILE_NAME));
			}
			return terms;
		}

		// One entry a child of the language's element; I2 reads the same language.
		private static Dictionary<string, string> Load(string path) {
			SimpleXmlNode language = new SimpleXmlReader().Read(File.ReadAllText(path)).Children[0].Children[languageIndex];
			I2.Loc.LocalizationManager.CurrentLanguage = language.GetAttribute(NAME);
			Dictionary<string, string> map = new Dictionary<string, string>();
			foreach(SimpleXmlNode child in language.Children) {
				if(TERM.Equals(child.TagName)) {
					map[child.GetAttribute(KEY)] = child.Content;
				}
			}
			return map;
		}
	}
}
