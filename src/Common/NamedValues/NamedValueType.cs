using System;

namespace Common {
	/// <summary>
	/// The kinds of named values. Label is the class name data files use ("NamedInt"...).
	/// </summary>
	public class NamedValueType {
		public static readonly NamedValueType INT = new NamedValueType("NamedInt", typeof(NamedInt));
		public static readonly NamedValueType FLOAT = new NamedValueType("NamedFloat", typeof(NamedFloat));
		public static readonly NamedValueType STRING = new NamedValueType("NamedString", typeof(NamedString));

		public static readonly NamedValueType[] ALL_TYPES = { INT, FLOAT, STRING };

		private readonly string label;
		private readonly Type valueClass;

		private NamedValueType(string label, Type valueClass) {
			this.label = label;
			this.valueClass = valueClass;
		}

		public string Label {
			get { return this.label; }
		}

		public Type ValueClass {
			get { return this.valueClass; }
		}
	}
}
