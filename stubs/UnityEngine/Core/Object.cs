// Stand-in for Unity (UnityEngine): Object, the base of every engine object, with Unity's "destroyed object == null" rule,
// Instantiate (copies as Unity copies a prefab), Destroy (at the end of the frame) and the Find functions.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		// Set once the object is really destroyed: from then on it compares equal to null.
		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) {
			if (other == null) return IsNull(this);
			Object o = other as Object;
			return !ReferenceEquals(o, null) && this == o;
		}
		public override int GetHashCode() { return GetInstanceID(); }

		// ---- Instantiate ----

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

		// ---- Destroy ----

		// As in Unity the object goes at the end of the current frame (or t seconds later).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (IsNull(obj)) return;
			HostLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) {
			if (IsNull(obj)) return;
			HostLoop.DestroyNow(obj);
		}

		// Scenes are never unloaded headless; the mark is kept for the scene stand-in.
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null) && target is Component) go = ((Component)target).gameObject;
			if (!ReferenceEquals(go, null)) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		// ---- Find ----

		// Like Unity, only components on active game objects are found.
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) {
			foreach (Object o in HostLoop.FindObjects(type)) return o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (Object o in HostLoop.FindObjects(typeof(T))) found.Add((T)o);
			return found.ToArray();
		}
		public static Object[] FindObjectsOfType(Type type) { return new List<Object>(HostLoop.FindObjects(type)).ToArray(); }
	}
}
