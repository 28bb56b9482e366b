/*
 * Reflection helpers that look up a type by name across the loaded assemblies, find a
 * parameterless constructor, test a property for public get and set, and read one attribute from a
 * property.
 */
using System;
using System.Reflection;

namespace Common {
	public static class TypeUtils {
		public static readonly object[] EMPTY_PARAMETERS = new object[0];

		// Searches the loaded assemblies; null if none has it.
		public static Type GetType(string className) {
			// Type.GetType alone finds only assembly-qualified names or types in the calling
			// assembly and the core library, so the loaded assemblies are scanned next, in order.
			Type type = Type.GetType(className);
			if(type != null) {
				return type;
			}

			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			for(int i = 0; i < assemblies.Length; ++i) {
				type = assemblies[i].GetType(className);
				if(type != null) {
					return type;
				}
			}
			return null;
		}

		public static ConstructorInfo ResolveEmptyConstructor(Type type) {
			ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
			Assertion.AssertNotNull(constructor, "Empty constructor of " + type.Name);
			return constructor;
		}

		// Can be both read and written publicly.
		public static bool IsVariableProperty(PropertyInfo property) {
			// GetSetMethod and GetGetMethod with no argument return only public accessors, so a
			// property with a private setter fails even though CanWrite is true.
			return property.CanRead && property.CanWrite && property.GetSetMethod() != null && property.GetGetMethod() != null;
		}

		public static T GetCustomAttribute<T>(PropertyInfo property) where T : Attribute {
			return (T)Attribute.GetCustomAttribute(property, typeof(T));
		}
	}
}
