/*
 * A string key and value that Unity serializes from its private fields; read-only from code.
 */
using System;
using UnityEngine;

namespace Common {
	[Serializable]
	public class Property {
		[SerializeField]
		private string key;

		[SerializeField]
		private string value;

		public string Key {
			get { return this.key; }
		}

		public string Value {
			get { return this.value; }
		}
	}
}
