using System;
using UnityEngine;

namespace Common {
	/// <summary>
	/// Two values shown together in the inspector (subclass it with concrete types to serialize it).
	/// </summary>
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

	/// <summary>
	/// A key and its value, serializable (subclass it with concrete types).
	/// </summary>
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
