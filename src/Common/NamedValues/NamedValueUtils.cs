using System;
using System.Reflection;

namespace Common {
	public static class NamedValueUtils {
		/// <summary>
		/// Sets each named-value property of the instance to the library's variable of the same name.
		/// A variable that uses another holder gets its value from the parent library's variable of that name.
		/// </summary>
		public static void InjectNamedProperties(NamedValueLibrary parentLibrary, NamedValueLibrary library, Type type, object instance) {
			PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
			for(int i = 0; i < properties.Length; ++i) {
				PropertyInfo property = properties[i];
				if(!TypeUtils.IsVariableProperty(property) || !NamedValueLibrary.IsSupported(property.PropertyType)) {
					continue;
				}

				NamedValueType valueType = ResolveType(property.PropertyType);
				NamedValue variable = library.Get(property.Name, valueType);
				if(variable == null) {
					continue;
				}

				if(variable.UseOtherHolder && parentLibrary != null) {
					NamedValue other = parentLibrary.Get(variable.OtherHolderName, valueType);
					if(other != null) {
						CopyValue(other, variable);
					}
				}

				property.SetValue(instance, variable, null);
			}
		}

		private static NamedValueType ResolveType(Type type) {
			for(int i = 0; i < NamedValueType.ALL_TYPES.Length; ++i) {
				if(NamedValueType.ALL_TYPES[i].ValueClass == type) {
					return NamedValueType.ALL_TYPES[i];
				}
			}
			return null;
		}

		private static void CopyValue(NamedValue from, NamedValue to) {
			if(to is NamedInt) {
				((NamedInt)to).Value = ((NamedInt)from).Value;
			} else if(to is NamedFloat) {
				((NamedFloat)to).Value = ((NamedFloat)from).Value;
			} else if(to is NamedString) {
				((NamedString)to).Value = ((NamedString)from).Value;
			}
		}
	}
}
