// Stand-in for I2 Localization (I2.Loc): term translations, read from the same terms file as the game's LocalizationCenter
// (<streaming assets>/Terms.xml: <Terms><Language name="English"><Term key="Events/Foo">text</Term>...</Language>...</Terms>),
// in the current language.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace I2.Loc {
	public static class LocalizationManager {
		private const string TERMS_FILE = "Terms.xml";

		private static readonly object gate = new object();
		private static Dictionary<string, string> terms;
		private static string currentLanguage;

		// The name of the language the terms are read in; the file's first until set.
		public static string CurrentLanguage {
			set {
				lock (gate) {
					currentLanguage = value;
					terms = null;
				}
			}
		}

		// The translation of the term, or null when the terms file does not have it.
		public static string GetTermTranslation(string Term) {
			if (Term == null) return null;
			string value;
			return Terms.TryGetValue(Term, out value) ? value : null;
		}

		private static Dictionary<string, string> Terms {
			get {
				lock (gate) {
					if (terms == null) terms = Load(Path.Combine(Application.streamingAssetsPath, TERMS_FILE));
					return terms;
				}
			}
		}

		private static Dictionary<string, string> Load(string path) {
			Dictionary<string, string> loaded = new Dictionary<string, string>();
			if (!File.Exists(path)) {
				Debug.LogWarning("I2 Localization: no terms file at " + path);
				return loaded;
			}
			XmlDocument document = new XmlDocument();
			document.Load(path);
			XmlElement language = null;
			foreach (XmlElement named in document.GetElementsByTagName("Language")) {
				if (language == null || named.GetAttribute("name") == currentLanguage) language = named;
			}
			foreach (XmlNode node in language.GetElementsByTagName("Term")) {
				XmlElement term = (XmlElement)node;
				loaded[term.GetAttribute("key")] = term.InnerText;
			}
			return loaded;
		}
	}
}
