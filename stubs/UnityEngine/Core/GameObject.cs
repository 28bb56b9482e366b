// Stand-in for Unity (UnityEngine): GameObject, a named holder of components in the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool dontDestroyOnLoad;
		Transform transformValue;

		/// <summary>
		/// Any string is kept as the tag here, while Unity throws when the tag is not defined in
		/// its tag list.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// A plain field here, so any int is kept, while Unity accepts only layers 0 to 31 and logs
		/// an error for others.
		/// </summary>
		public int layer;

		public GameObject(string name) : this(name, false) { HostLoop.RootTransforms.Add(transformValue); }
		// Unity gives the object a RectTransform when one is asked for here.
		public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0) {
			HostLoop.RootTransforms.Add(transformValue);
			foreach (Type t in components) {
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
			}
		}

		// Builds the object with its Transform; the public constructors then put it among the roots, Instantiate places it itself.
		internal GameObject(string name, bool rectTransform) {
			this.name = name;
			transformValue = rectTransform ? new RectTransform() : new Transform();
			transformValue.go = this;
			components.Add(transformValue);
			HostLoop.Objects.Add(this);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }

		// ---- Activity ----

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get {
				for (Transform t = transformValue; !ReferenceEquals(t, null); t = t.parentTransform) {
					if (!t.go.activeSelfValue) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value) {
			if (activeSelfValue == value) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy) HostLoop.ActivationChanged(this, !before);
		}

		// ---- Components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType) {
			if (typeof(Transform).IsAssignableFrom(componentType)) {
				if (componentType == typeof(RectTransform) && !(transformValue is RectTransform)) UseRectTransform();
				return transformValue;
			}
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType)) {
				Debug.LogError("AddComponent cannot add a '" + componentType.Name + "' to '" + name + "'.");
				return null;
			}
			if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(componentType) != null) {
				Debug.LogError("Cannot add a second '" + componentType.Name + "' to '" + name + "'.");
				return null;
			}
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			HostLoop.ComponentAdded(c);
			return c;
		}

		internal void Attach(Component c) {
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) HostLoop.Behaviours.Add((MonoBehaviour)c);
		}

		// Unity swaps the plain Transform for a RectTransform, keeping its place and children.
		internal void UseRectTransform() {
			Transform old = transformValue;
			RectTransform rt = new RectTransform();
			rt.go = this;
			rt.localPos = old.localPos;
			rt.localRot = old.localRot;
			rt.localScl = old.localScl;
			rt.parentTransform = old.parentTransform;
			List<Transform> siblings = ReferenceEquals(old.parentTransform, null) ? HostLoop.RootTransforms : old.parentTransform.children;
			int index = siblings.IndexOf(old);
			if (index >= 0) siblings[index] = rt;
			foreach (Transform child in old.children) {
				child.parentTransform = rt;
				rt.children.Add(child);
			}
			components[components.IndexOf(old)] = rt;
			transformValue = rt;
			old.destroyed = true;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T) return (T)(object)c;
			}
			// Gives a plain null when no component matches, while Unity in the editor hands back a
			// placeholder object that only compares equal to null, so ReferenceEquals and ?? can
			// act differently there.
			return default(T);
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) {
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			List<T> found = new List<T>();
			CollectInChildren(this, includeInactive, found);
			return found.ToArray();
		}

		static void CollectInChildren<T>(GameObject g, bool includeInactive, List<T> found) {
			if (!includeInactive && !g.activeInHierarchy) return;
			found.AddRange(g.GetComponents<T>());
			foreach (Transform child in g.transformValue.children) CollectInChildren(child.go, includeInactive, found);
		}

		// ---- Find ----

		// Finds an active object by name, or by a path "root/child/child" from a root.
		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (Transform root in HostLoop.RootTransforms) {
					if (root.go.name != rootName) continue;
					Transform t = slash < 0 ? root : root.Find(path.Substring(slash + 1));
					if (t != null && t.go.activeInHierarchy) return t.go;
				}
				return null;
			}
			foreach (GameObject g in HostLoop.Objects) {
				if (g.name == name && !g.destroyed && g.activeInHierarchy) return g;
			}
			return null;
		}
	}
}
