// Stand-in for Unity (UnityEngine): the copying done by Object.Instantiate, as Unity copies a prefab: the game object
// with its children and components, and the components' serialized fields (public ones and [SerializeField] ones of
// serializable types). References to objects inside the copied hierarchy point to the copies afterwards.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	internal static class Cloner {
		// Unity stops serializing nested plain classes at this depth.
		const int MaxDepth = 7;

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Clone(Object original, Transform parent) {
			if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null && original is Component) source = ((Component)original).gameObject;
			// Unlike Unity, which copies an asset through its serialized data, this is a shallow
			// member copy: the copy shares every array, list or other object that the original's
			// fields refer to.
			if (source == null) {
				// An asset (sprite, material...): a plain copy.
				Object copy = (Object)memberwiseClone.Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CopyHierarchy(source, map, pairs);
			clone.name = source.name + "(Clone)";
			foreach (var pair in pairs) CopyComponent(pair.Key, pair.Value, map);

			// Under the parent the copy keeps its local place, as Instantiate(original, parent) does in Unity.
			Transform t = clone.transform;
			if (parent == null) {
				HostLoop.RootTransforms.Add(t);
			} else {
				t.parentTransform = parent;
				parent.children.Add(t);
			}

			if (clone.activeInHierarchy) HostLoop.ActivationChanged(clone, true);
			return (Object)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs) {
			GameObject copy = new GameObject(source.name, source.transform is RectTransform);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			foreach (Component c in source.components) {
				Component cc;
				if (c is Transform) {
					cc = copy.transform;
				} else {
					cc = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(cc);
				}
				map[c] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(c, cc));
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CopyHierarchy(child.go, map, pairs);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyComponent(Component from, Component to, Dictionary<object, object> map) {
			Transform ft = from as Transform;
			if (ft != null) {
				Transform tt = (Transform)to;
				tt.localPos = ft.localPos;
				tt.localRot = ft.localRot;
				tt.localScl = ft.localScl;
				RectTransform fr = from as RectTransform;
				if (fr != null) {
					RectTransform tr = (RectTransform)to;
					tr.anchorMinValue = fr.anchorMinValue;
					tr.anchorMaxValue = fr.anchorMaxValue;
					tr.pivotValue = fr.pivotValue;
					tr.sizeDeltaValue = fr.sizeDeltaValue;
				}
				return;
			}
			Behaviour fb = from as Behaviour;
			if (fb != null) ((Behaviour)to).enabled = fb.enabled;
			// Scripts (MonoBehaviours) are copied by the serialization rules; engine components keep all their state.
			bool script = from is MonoBehaviour;
			foreach (FieldInfo f in ComponentFields(from.GetType(), script)) {
				object value = f.GetValue(from);
				if (script) f.SetValue(to, CopySerialized(value, f.FieldType, map, 0));
				else f.SetValue(to, CopyEngineValue(value, map));
			}
		}

		// Fields declared below the engine's own bookkeeping (Component, Behaviour, MonoBehaviour).
		static FieldInfo[] ComponentFields(Type type, bool script) {
			FieldInfo[] fields;
			if (fieldCache.TryGetValue(type, out fields)) return fields;
			var list = new List<FieldInfo>();
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!script || IsSerializedField(f)) list.Add(f);
				}
			}
			fields = list.ToArray();
			fieldCache[type] = fields;
			return fields;
		}

		static bool IsSerializedField(FieldInfo f) {
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
			return IsSerializableType(f.FieldType, true);
		}

		// What Unity can serialize in a field: primitives, strings, enums, engine objects, engine structs,
		// [Serializable] classes and structs, and one-dimensional arrays or List<T> of these.
		static bool IsSerializableType(Type t, bool allowCollection) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (allowCollection && t.IsArray && t.GetArrayRank() == 1) return IsSerializableType(t.GetElementType(), false);
			if (allowCollection && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0], false);
			if (t.IsValueType && t.Namespace == "UnityEngine") return true;
			if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return t.IsSerializable;
		}

		// A copy of a serialized value. As Unity does, a null string, array, list or plain class comes out empty,
		// not null (up to the depth limit).
		static object CopySerialized(object value, Type type, Dictionary<object, object> map, int depth) {
			if (typeof(Object).IsAssignableFrom(type)) return Remap(value, map);
			if (type.IsPrimitive || type.IsEnum) return value;
			if (type == typeof(string)) return value ?? "";
			if (type.IsArray) {
				Type element = type.GetElementType();
				Array source = value as Array;
				Array copy = Array.CreateInstance(element, source == null ? 0 : source.Length);
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopySerialized(source.GetValue(i), element, map, depth + 1), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				Type element = type.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(type);
				if (value != null) {
					foreach (object item in (IList)value) copy.Add(CopySerialized(item, element, map, depth + 1));
				}
				return copy;
			}
			if (type.IsValueType && type.Namespace == "UnityEngine") return value;
			if (depth >= MaxDepth) return type.IsValueType ? value : null;
			object result = type.IsValueType ? Activator.CreateInstance(type) : NewInstance(type);
			if (value != null) {
				foreach (FieldInfo f in SerializedFieldsOf(type)) f.SetValue(result, CopySerialized(f.GetValue(value), f.FieldType, map, depth + 1));
			}
			return result;
		}

		static object NewInstance(Type type) {
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
		}

		static FieldInfo[] SerializedFieldsOf(Type type) {
			FieldInfo[] fields;
			if (fieldCache.TryGetValue(type, out fields)) return fields;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (IsSerializedField(f)) list.Add(f);
				}
			}
			fields = list.ToArray();
			fieldCache[type] = fields;
			return fields;
		}

		// Engine components keep everything; arrays and lists get their own copy.
		static object CopyEngineValue(object value, Dictionary<object, object> map) {
			if (value is Object) return Remap(value, map);
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyEngineValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) copy.Add(CopyEngineValue(item, map));
				return copy;
			}
			return value;
		}

		static object Remap(object value, Dictionary<object, object> map) {
			object copy;
			if (value != null && map.TryGetValue(value, out copy)) return copy;
			return value;
		}
	}
}
