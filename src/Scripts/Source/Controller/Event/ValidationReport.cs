/*
 * Collects validation messages in order and joins them into one string, with each message wrapped
 * in brackets and followed by a semicolon.
 */
using System.Collections.Generic;
using System.Text;

namespace Game {

	public class ValidationReport {
		private List<string> reportList;

		public ValidationReport() {
			this.reportList = new List<string> ();
		}

		public void Clear () {
			this.reportList.Clear ();
		}

		public void Add (string report) {
			this.reportList.Add (report);
		}

		public int ReportCount {
			get {
				return this.reportList.Count;
			}
		}

		public string GenerateReport () {
			StringBuilder sb = new StringBuilder ();
			for (int i = 0; i < this.reportList.Count; i++) {
				// For entries "a" and "b" the result is "[a];[b];"; with no entries it is an empty
				// string.
				sb.Append ('[').Append (this.reportList [i]).Append (']').Append (';');
			}
			return sb.ToString ();
		}
	}

}
