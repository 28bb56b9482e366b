using System.Collections.Generic;
using System.IO;
using Common.Xml;
using UnityEngine;

namespace Game {
	// From StreamingAssets/Terms.xml, loaded on first use. A term the file doesn't have translates to its own id.
	public static class LocalizationCenter {
		private const string FILE_NAME = "Terms.xml";

		private const string TERM = "Term";
		private const string KEY = "key";

		private static Dictionary<string, string> terms;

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

		private static Dictionary<string, string> GetTerms() {
			if(terms == null) {
				terms = Load(Path.Combine(Application.streamingAssetsPath, FILE_NAME));
			}
			return terms;
		}

		// One entry a child of the document element.
		private static Dictionary<string, string> Load(string path) {
			SimpleXmlNode document = new SimpleXmlReader().Read(File.ReadAllText(path)).Children[0];
			Dictionary<string, string> map = new Dictionary<string, string>();
			foreach(SimpleXmlNode child in document.Children) {
				if(TERM.Equals(child.TagName)) {
					map[child.GetAttribute(KEY)] = child.Content;
				}
			}
			return map;
		}
	}
}
