/*
 * Gives GameObject shorthand methods that switch its active flag on or off through SetActive.
 */
using UnityEngine;

namespace Common {
	public static class GameObjectExtensions {
		public static void Activate(this GameObject gameObject) {
			gameObject.SetActive(true);
		}

		public static void Deactivate(this GameObject gameObject) {
			gameObject.SetActive(false);
		}
	}
}
