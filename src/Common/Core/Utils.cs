using Common;
using UnityEngine;

/// <summary>
/// Scene helpers. (In the global namespace: its users reach it from namespace Game with only Common.Query imported,
/// and from the global namespace with Common and Common.Signal imported.)
/// </summary>
public static class Utils {
	/// <summary>
	/// The component of the named game object; both must exist.
	/// </summary>
	public static T GetRequiredComponent<T>(string gameObjectName) where T : Component {
		GameObject gameObject = GameObject.Find(gameObjectName);
		Assertion.AssertNotNull(gameObject, "GameObject " + gameObjectName);
		T component = gameObject.GetComponent<T>();
		Assertion.AssertNotNull(component, typeof(T).Name + " of " + gameObjectName);
		return component;
	}
}
