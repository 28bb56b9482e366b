using System;
using UnityEngine;

namespace Common {
	// Subclass it with concrete types to serialize it.
	[Serializable]
	public class SerializedPair<TFirst, TSecond> {
		[SerializeField]
		private TFirst first;

		[SerializeField]
		private TSecond second;

		public TFirst First {
			get { return this.first; }
		}

		public TSecond Second {
			get { return this.second; }
		}
	}

	// Subclass it with concrete types to serialize it.
	[Serializable]
	public class SerializedKeyValue<TKey, TValue> {
		[SerializeField]
		private TKey key;

		[SerializeField]
		private TValue value;

		public TKey Key {
			get { return this.key; }
			set { this.key = value; }
		}

		public TValue Value {
			get { return this.value; }
			set { this.value = value; }
		}
	}
}
