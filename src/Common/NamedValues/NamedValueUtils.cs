/*
 * Fills an object's public instance properties with the library variables that match them by
 * property name and by exact property type.
 */
using System;
using System.Reflection;

namespace Common {
	public static class NamedValueUtils {
		// A variable that uses another holder gets its value from the parent library's variable of that name.
		public static void InjectNamedProperties(NamedValueLibrary parentLibrary, NamedValueLibrary library, Type type, object instance) {
			PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
			for(int i = 0; i < properties.Length; ++i) {
				PropertyInfo property = properties[i];
				NamedValueType valueType = NamedValueType.Of(property.PropertyType);
				if(!TypeUtils.IsVariableProperty(property) || valueType == null) {
					continue;
				}

				NamedValue variable = library.Get(property.Name, valueType);
				if(variable == null) {
					continue;
				}

				// Changes the library's own variable, so the library keeps the copied value too.
				// Without a parent, or without a matching parent variable, the variable keeps its
				// own value.
				if(variable.UseOtherHolder && parentLibrary != null) {
					NamedValue other = parentLibrary.Get(variable.OtherHolderName, valueType);
					if(other != null) {
						variable.CopyValueFrom(other);
					}
				}

				// The property receives the library's object, not a copy.
				property.SetValue(instance, variable, null);
			}
		}
	}
}
