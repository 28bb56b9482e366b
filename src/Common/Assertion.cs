/*
 * Checks a condition, a non-null object or a non-empty string; the short overloads forward a
 * default message or name, and the null check goes through IsNull.
 */
using System;
using System.Collections.Generic;

namespace Common {
	// A failed assertion throws an exception carrying its message.
	public static class Assertion {
		public static void Assert(bool expression) {
			Assert(expression, "Assertion failed.");
		}

		public static void Assert(bool expression, string message) {
			if(!expression) {
				throw new Exception(message);
			}
		}

		public static void AssertNotNull(object obj) {
			AssertNotNull(obj, "The object");
		}

		public static void AssertNotNull(object obj, string name) {
			if(IsNull(obj)) {
				throw new Exception(name + " should not be null.");
			}
		}

		public static void AssertNotEmpty(string s) {
			AssertNotEmpty(s, "The string");
		}

		public static void AssertNotEmpty(string s, string name) {
			if(string.IsNullOrEmpty(s)) {
				throw new Exception(name + " should not be empty.");
			}
		}

		private static bool IsNull(object obj) {
			if(obj == null) {
				return true;
			}

			// a destroyed Unity object compares equal to null through its own operator
			UnityEngine.Object unityObject = obj as UnityEngine.Object;
			// The cast to object compares references only, so Unity's own equality runs just when
			// obj really is a Unity object.
			if((object)unityObject != null) {
				return unityObject == null;
			}

			return false;
		}
	}
}
