// Stand-in for the Unity player's main loop: HostLoop is not Unity API. It keeps the live objects, sends the MonoBehaviour
// messages (found by reflection, private or public), steps coroutines and Invoke calls, and destroys objects at the
// end of the frame. The start program and the tests drive it with Frame/Frames/RunUntil and clean up with Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class HostLoop {
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Transform> RootTransforms = new List<Transform>();
		internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();

		sealed class PendingInvoke {
			public MonoBehaviour owner;
			public string methodName;
			public double due;
			public float repeatRate;
		}

		sealed class PendingDestroy {
			public Object target;
			public double due;
		}

		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
		static readonly List<Action> afterStart = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
		static bool quitSent;

		// Set by Application.Quit; the start program stops its loop when it sees it.
		public static bool QuitRequested { get; internal set; }

		// ---- Driving ----

		// One frame: pending Start calls, Update, coroutines, Invoke calls, LateUpdate, OnGUI, then the pending destroys.
		public static void Frame() {
			Time.Advance();
			foreach (MonoBehaviour b in Behaviours.ToArray()) {
				if (!b.started && b.awoken && !b.destroyed && b.isActiveAndEnabled) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (Action action in afterStart.ToArray()) action();
			afterStart.Clear();
			SendToStarted("FixedUpdate");
			SendToStarted("Update");
			foreach (Coroutine c in Coroutines.ToArray()) {
				if (c.Ready) c.Step();
			}
			RunInvokes();
			SendToStarted("LateUpdate");
			SendToStarted("OnGUI");
			GUILayout.EndFrame();
			foreach (PendingDestroy d in destroys.ToArray()) {
				if (Time.Reached(d.due)) {
					destroys.Remove(d);
					DestroyNow(d.target);
				}
			}
			if (QuitRequested && !quitSent) {
				quitSent = true;
				foreach (MonoBehaviour b in Behaviours.ToArray()) {
					if (!b.destroyed && b.go.activeInHierarchy) Send(b, "OnApplicationQuit");
				}
			}
		}

		// Runs the action once, as the next frame's Start calls are done (the start program closes what the scene's load
		// held open for them).
		public static void AfterNextStart(Action action) {
			afterStart.Add(action);
		}

		public static void Frames(int n) {
			for (int i = 0; i < n; i++) Frame();
		}

		// Runs frames until done() is true; false if it is still not after maxFrames frames.
		public static bool RunUntil(Func<bool> done, int maxFrames) {
			for (int i = 0; i < maxFrames; i++) {
				if (done()) return true;
				Frame();
			}
			return done();
		}

		// Destroys every object (sending OnDisable/OnDestroy), forgets coroutines, Invoke calls and loaded scenes,
		// and starts the time and the quit flag again.
		public static void Reset() {
			foreach (Transform root in RootTransforms.ToArray()) DestroyNow(root.go);
			Objects.Clear();
			RootTransforms.Clear();
			Behaviours.Clear();
			Coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			afterStart.Clear();
			Time.Reset();
			UnityEngine.SceneManagement.SceneManager.Reset();
			QuitRequested = false;
			quitSent = false;
		}

		// ---- Messages ----

		// The parameterless instance method of that name, the most derived one.
		internal static MethodInfo FindMethod(Type type, string name) {
			var key = (type, name);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) {
						found = m;
						break;
					}
				}
			}
			methodCache[key] = found;
			return found;
		}

		// Calls the message if the behaviour has it. As in Unity an exception is logged and the loop goes on;
		// a message written as a coroutine (IEnumerator Start) is started as one.
		static void Send(MonoBehaviour b, string message) {
			MethodInfo m = FindMethod(b.GetType(), message);
			if (m == null) return;
			object result;
			try {
				result = m.Invoke(b, null);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && !b.destroyed && b.gameObject.activeInHierarchy) b.StartCoroutine(routine);
		}

		static void SendToStarted(string message) {
			foreach (MonoBehaviour b in Behaviours.ToArray()) {
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, message);
			}
		}

		// Awake the first time the behaviour is on an active object, then OnEnable if it is enabled.
		static void Wake(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (!b.onEnableSent && !b.destroyed && b.isActiveAndEnabled) {
				b.onEnableSent = true;
				Send(b, "OnEnable");
			}
		}

		static void Disable(MonoBehaviour b) {
			if (!b.onEnableSent) return;
			b.onEnableSent = false;
			Send(b, "OnDisable");
		}

		internal static void ComponentAdded(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && c.go.activeInHierarchy) Wake(b);
		}

		internal static void EnabledChanged(Behaviour behaviour) {
			MonoBehaviour b = behaviour as MonoBehaviour;
			if (b == null || !b.awoken || b.destroyed || !b.go.activeInHierarchy) return;
			if (b.enabled) Wake(b);
			else Disable(b);
		}

		// The object (or a parent) was switched on or off: messages to every behaviour below it.
		// Switching off stops the behaviours' coroutines, as in Unity.
		internal static void ActivationChanged(GameObject go, bool nowActive) {
			List<MonoBehaviour> below = new List<MonoBehaviour>();
			CollectBehaviours(go.transform, below);
			foreach (MonoBehaviour b in below) {
				if (b.destroyed) continue;
				if (nowActive) {
					if (b.go.activeInHierarchy) Wake(b);
				} else if (!b.go.activeInHierarchy) {
					Disable(b);
					StopCoroutines(b);
				}
			}
		}

		static void CollectBehaviours(Transform t, List<MonoBehaviour> into) {
			foreach (Component c in t.go.components) {
				if (c is MonoBehaviour) into.Add((MonoBehaviour)c);
			}
			foreach (Transform child in t.children) CollectBehaviours(child, into);
		}

		// ---- Destroy ----

		internal static void ScheduleDestroy(Object target, float delay) {
			foreach (PendingDestroy d in destroys) {
				if (ReferenceEquals(d.target, target)) return;
			}
			destroys.Add(new PendingDestroy { target = target, due = Time.exactTime + delay });
		}

		internal static void DestroyNow(Object target) {
			if (target.destroyed) return;
			GameObject go = target as GameObject;
			if (go != null) {
				DestroyGameObject(go);
				return;
			}
			Component c = target as Component;
			if (ReferenceEquals(c, null)) {
				target.destroyed = true;
				return;
			}
			if (c is Transform) {
				Debug.LogError("Destroying the Transform of '" + c.name + "' is not allowed; destroy the game object instead.");
				return;
			}
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				Disable(b);
				SendOnDestroy(b);
				Forget(b);
			}
			c.go.components.Remove(c);
			c.destroyed = true;
		}

		static void DestroyGameObject(GameObject go) {
			List<MonoBehaviour> below = new List<MonoBehaviour>();
			CollectBehaviours(go.transform, below);
			foreach (MonoBehaviour b in below) Disable(b);
			foreach (MonoBehaviour b in below) SendOnDestroy(b);
			if (go.destroyed) return;
			Transform t = go.transform;
			if (ReferenceEquals(t.parentTransform, null)) RootTransforms.Remove(t);
			else t.parentTransform.children.Remove(t);
			t.parentTransform = null;
			MarkDestroyed(t);
		}

		// OnDestroy once, to a behaviour that was awoken.
		static void SendOnDestroy(MonoBehaviour b) {
			if (!b.awoken || b.destroySent || b.destroyed) return;
			b.destroySent = true;
			Send(b, "OnDestroy");
		}

		static void MarkDestroyed(Transform t) {
			GameObject go = t.go;
			go.destroyed = true;
			Objects.Remove(go);
			foreach (Component c in go.components) {
				c.destroyed = true;
				if (c is MonoBehaviour) Forget((MonoBehaviour)c);
			}
			foreach (Transform child in t.children) MarkDestroyed(child);
		}

		static void Forget(MonoBehaviour b) {
			Behaviours.Remove(b);
			StopCoroutines(b);
			CancelInvokes(b);
		}

		// ---- Finding ----

		// Components (or game objects) of that type on active game objects.
		internal static IEnumerable<Object> FindObjects(Type type) {
			foreach (GameObject go in Objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.components.ToArray()) {
					if (type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		// ---- Coroutines and Invoke ----

		static void StopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine c in Coroutines.ToArray()) {
				if (ReferenceEquals(c.owner, owner)) c.Stop();
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay, float repeatRate) {
			invokes.Add(new PendingInvoke { owner = owner, methodName = methodName, due = Time.exactTime + delay, repeatRate = repeatRate });
		}

		internal static void CancelInvokes(MonoBehaviour owner) {
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner));
		}

		static void RunInvokes() {
			foreach (PendingInvoke i in invokes.ToArray()) {
				if (!invokes.Contains(i) || !Time.Reached(i.due)) continue;
				if (i.repeatRate > 0f) i.due += i.repeatRate;
				else invokes.Remove(i);
				MethodInfo m = FindMethod(i.owner.GetType(), i.methodName);
				if (m == null) {
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.methodName + " couldn't be called.");
					continue;
				}
				try {
					m.Invoke(i.owner, null);
				} catch (TargetInvocationException e) {
					Debug.LogException(e.InnerException ?? e);
				}
			}
		}
	}
}
