/*
 * Keeps three separate ordered maps, one for each supported kind. Get routes by a NamedValueType
 * and Add by the value's runtime class. Names only have to be unique within one kind, so a string
 * variable and an int variable may share a name.
 */
using System;
using UnityEngine;

namespace Common {
	// The named variables of an event, action, condition or consideration, by kind.
	[Serializable]
	public class NamedValueLibrary {
		[SerializeField]
		private NamedStringMap strings = new NamedStringMap();

		[SerializeField]
		private NamedIntMap integers = new NamedIntMap();

		[SerializeField]
		private NamedFloatMap floats = new NamedFloatMap();

		public NamedStringMap Strings {
			get { return this.strings; }
		}

		public NamedIntMap Integers {
			get { return this.integers; }
		}

		public NamedFloatMap Floats {
			get { return this.floats; }
		}

		public static bool IsSupported(Type type) {
			return NamedValueType.Of(type) != null;
		}

		public NamedValue Get(string name, NamedValueType type) {
			if(type == NamedValueType.STRING) {
				return this.strings.Get(name);
			}
			if(type == NamedValueType.INT) {
				return this.integers.Get(name);
			}
			if(type == NamedValueType.FLOAT) {
				return this.floats.Get(name);
			}
			return null;
		}

		/// <summary>
		/// A value of any other NamedValue subclass matches no branch and is not added.
		/// </summary>
		public void Add(NamedValue value) {
			if(value is NamedString) {
				this.strings.Add((NamedString)value);
			} else if(value is NamedInt) {
				this.integers.Add((NamedInt)value);
			} else if(value is NamedFloat) {
				this.floats.Add((NamedFloat)value);
			}
		}

		/// <summary>
		/// Clones each entry into other. Other must not already hold those names in the same kind,
		/// or the map's assertion fires.
		/// </summary>
		public void CopyTo(NamedValueLibrary other) {
			this.strings.CopyTo(other.strings);
			this.integers.CopyTo(other.integers);
			this.floats.CopyTo(other.floats);
		}
	}
}
