/*
 * A closed set of three descriptors, each pairing a named-value class with its label. The
 * constructor is private, so INT, FLOAT and STRING are the only instances and can be compared by
 * reference.
 */
using System;

namespace Common {
	// Label is the class name data files use ("NamedInt"...).
	public class NamedValueType {
		public static readonly NamedValueType INT = new NamedValueType("NamedInt", typeof(NamedInt));
		public static readonly NamedValueType FLOAT = new NamedValueType("NamedFloat", typeof(NamedFloat));
		public static readonly NamedValueType STRING = new NamedValueType("NamedString", typeof(NamedString));

		/// <summary>
		/// Must be declared after the three fields: static initializers run in order, and above
		/// them this array would hold nulls.
		/// </summary>
		private static readonly NamedValueType[] ALL_TYPES = { INT, FLOAT, STRING };

		private readonly string label;
		private readonly Type valueClass;

		private NamedValueType(string label, Type valueClass) {
			this.label = label;
			this.valueClass = valueClass;
		}

		public string Label {
			get { return this.label; }
		}

		// null if none is
		public static NamedValueType Of(Type valueClass) {
			for(int i = 0; i < ALL_TYPES.Length; ++i) {
				if(ALL_TYPES[i].valueClass == valueClass) {
					return ALL_TYPES[i];
				}
			}
			return null;
		}
	}
}
