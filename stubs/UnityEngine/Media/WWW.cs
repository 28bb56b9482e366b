// Stand-in for Unity (UnityEngine): WWW and WWWForm. There is no network headless: every request is done at once with an error.
using System.Collections.Generic;

namespace UnityEngine {
	public class WWWForm {
		private readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
	}

	public class WWW {
		private readonly string requestUrl;

		public WWW(string url, WWWForm form) { requestUrl = url; }

		public string error { get { return "Cannot connect to destination host (" + requestUrl + "): no network"; } }
		public string text { get { return ""; } }
	}
}
