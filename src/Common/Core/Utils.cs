using Common;
using UnityEngine;

// In the global namespace: its users reach it from namespace Game with only Common.Query imported,
// and from the global namespace with Common and Common.Signal imported.
public static class Utils {
	// Both must exist.
	public static T GetRequiredComponent<T>(string gameObjectName) where T : Component {
		GameObject gameObject = GameObject.Find(gameObjectName);
		Assertion.AssertNotNull(gameObject, "GameObject " + gameObjectName);
		T component = gameObject.GetComponent<T>();
		Assertion.AssertNotNull(component, typeof(T).Name + " of " + gameObjectName);
		return component;
	}
}
