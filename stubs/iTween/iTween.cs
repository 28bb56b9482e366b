// Stand-in for iTween (a tweening plug-in for Unity): the calls the game makes, carried out by the LeanTween stand-in's
// frame-loop tweens; callbacks named in the arguments are found on the target object's components and called by name.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class iTween {
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	// Tweens the "from" value to the "to" value (floats or colours) over "time", passing each value to "onupdate".
	public static void ValueTo(GameObject target, Hashtable args) {
		float time = Convert.ToSingle(args["time"]);
		GameObject updateTarget = (args["onupdatetarget"] as GameObject) ?? target;
		GameObject completeTarget = (args["oncompletetarget"] as GameObject) ?? target;
		string onUpdate = args["onupdate"] as string;
		LTDescr tween;
		if (args["from"] is Color) {
			tween = LeanTween.value(target, (Color value) => Send(updateTarget, onUpdate, value), (Color)args["from"], (Color)args["to"], time);
		} else {
			tween = LeanTween.value(target, (float value) => Send(updateTarget, onUpdate, value), Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]), time);
		}
		string onComplete = args["oncomplete"] as string;
		tween.setOnComplete(() => Send(completeTarget, onComplete, null));
	}

	// Moves the object's position to the given point over the given seconds.
	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Transform transform = target.transform;
		Vector3 from = transform.position;
		LeanTween.value(target, (float t) => transform.position = Vector3.Lerp(from, position, t), 0f, 1f, time);
	}

	private static void Send(GameObject target, string method, object value) {
		if (string.IsNullOrEmpty(method) || target == null) return;
		foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>()) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}
}
