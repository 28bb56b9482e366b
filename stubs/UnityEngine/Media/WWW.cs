// Stand-in for Unity (UnityEngine): WWW and WWWForm. The form is posted for real (HttpClient, url-encoded as Unity posts
// a form without files) while the game goes on; a coroutine that yields the WWW waits until it is done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWWForm {
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
	}

	public class WWW : IEnumerator {
		static readonly HttpClient client = new HttpClient();

		// The error (null if none) and the text of the answer.
		readonly Task<string[]> request;

		public WWW(string url, WWWForm form) { request = Post(url, form); }

		static async Task<string[]> Post(string url, WWWForm form) {
			try {
				using (HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields))) {
					string text = await response.Content.ReadAsStringAsync();
					return new[] { response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase, text };
				}
			} catch (Exception e) {
				return new[] { e.Message, "" };
			}
		}

		public string error { get { return request.IsCompleted ? request.Result[0] : null; } }
		public string text { get { return request.IsCompleted ? request.Result[1] : ""; } }

		// As Unity's yield instruction: the coroutine steps it each frame until the request is done.
		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return !request.IsCompleted; }
		void IEnumerator.Reset() { }
	}
}
