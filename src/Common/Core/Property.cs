using System;
using UnityEngine;

namespace Common {
	/// <summary>
	/// A key/value string pair.
	/// </summary>
	[Serializable]
	public class Property {
		[SerializeField]
		private string key;

		[SerializeField]
		private string value;

		public Property() {
		}

		public string Key {
			get { return this.key; }
			set { this.key = value; }
		}

		public string Value {
			get { return this.value; }
			set { this.value = value; }
		}
	}
}
