/*
 * Base for a named, Unity-serialized variable, with typed subclasses for int, float and string.
 * The non-generic base holds the name and the other-holder link, and NamedValue<T> adds the value.
 * Clone copies every field, value included, while CopyValueFrom copies only the value and leaves
 * the name and holder settings alone.
 */
using System;
using UnityEngine;

namespace Common {
	// May instead take its value from the variable named OtherHolderName of the parent library.
	[Serializable]
	public abstract class NamedValue {
		[SerializeField]
		private string name;

		[SerializeField]
		private bool useOtherHolder;

		[SerializeField]
		private string otherHolderName;

		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}

		public bool UseOtherHolder {
			get { return this.useOtherHolder; }
			set { this.useOtherHolder = value; }
		}

		public string OtherHolderName {
			get { return this.otherHolderName; }
			set { this.otherHolderName = value; }
		}

		public NamedValue Clone() {
			return (NamedValue)MemberwiseClone();
		}

		public abstract void CopyValueFrom(NamedValue other);
	}

	[Serializable]
	public abstract class NamedValue<T> : NamedValue {
		[SerializeField]
		private T value;

		public T Value {
			get { return this.value; }
			set { this.value = value; }
		}

		public void Set(T value) {
			this.value = value;
		}

		/// <summary>
		/// The cast fails for a variable of another kind, so copying a NamedFloat into a NamedInt
		/// throws InvalidCastException.
		/// </summary>
		public override void CopyValueFrom(NamedValue other) {
			this.value = ((NamedValue<T>)other).value;
		}
	}

	[Serializable]
	public class NamedInt : NamedValue<int> {
	}

	[Serializable]
	public class NamedFloat : NamedValue<float> {
	}

	[Serializable]
	public class NamedString : NamedValue<string> {
	}
}
