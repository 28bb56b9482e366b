// Stand-in for Unity (UnityEngine): Component, Behaviour and MonoBehaviour (coroutines, Invoke); HostLoop sends the messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return ReferenceEquals(go, null) ? null : go.transform; } }
		public override string name {
			get { return ReferenceEquals(go, null) ? base.name : go.name; }
			set { if (ReferenceEquals(go, null)) base.name = value; else go.name = value; }
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				HostLoop.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && !ReferenceEquals(go, null) && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		// Lifecycle state kept by HostLoop.
		internal bool awoken, onEnableSent, started, destroySent;

		// ---- Coroutines ----

		// Like Unity: the first step runs now; an inactive game object cannot start one.
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (routine == null) throw new NullReferenceException("routine is null");
			if (ReferenceEquals(go, null) || !go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutine.Start(this, routine);
		}

		public Coroutine StartCoroutine(string methodName) {
			var method = HostLoop.FindMethod(GetType(), methodName);
			if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		// ---- Invoke (scaled time, by method name) ----

		public void InvokeRepeating(string methodName, float time, float repeatRate) { HostLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { HostLoop.CancelInvokes(this); }

		public static void print(object message) { Debug.Log(message); }
	}
}
