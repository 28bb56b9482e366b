using System;
using UnityEngine;

namespace Common {
	/// <summary>
	/// A named variable (of an event, a consideration...). It may instead take its value from another holder:
	/// the variable named OtherHolderName of the parent library.
	/// </summary>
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

		public abstract NamedValueType Type { get; }

		public abstract NamedValue Clone();

		protected void CopyNameTo(NamedValue other) {
			other.name = this.name;
			other.useOtherHolder = this.useOtherHolder;
			other.otherHolderName = this.otherHolderName;
		}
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
	}

	[Serializable]
	public class NamedInt : NamedValue<int> {
		public override NamedValueType Type {
			get { return NamedValueType.INT; }
		}

		public override NamedValue Clone() {
			NamedInt copy = new NamedInt();
			CopyNameTo(copy);
			copy.Value = this.Value;
			return copy;
		}
	}

	[Serializable]
	public class NamedFloat : NamedValue<float> {
		public override NamedValueType Type {
			get { return NamedValueType.FLOAT; }
		}

		public override NamedValue Clone() {
			NamedFloat copy = new NamedFloat();
			CopyNameTo(copy);
			copy.Value = this.Value;
			return copy;
		}
	}

	[Serializable]
	public class NamedString : NamedValue<string> {
		public override NamedValueType Type {
			get { return NamedValueType.STRING; }
		}

		public override NamedValue Clone() {
			NamedString copy = new NamedString();
			CopyNameTo(copy);
			copy.Value = this.Value;
			return copy;
		}
	}
}
