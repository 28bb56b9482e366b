// Stand-in for Unity (UnityEngine): Transform and RectTransform, the place of a GameObject in the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space {
		World = 0,
		Self = 1
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parentTransform;
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;

		// ---- Hierarchy ----

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public Transform root {
			get {
				Transform t = this;
				while (t.parentTransform != null) t = t.parentTransform;
				return t;
			}
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays) {
			if (ReferenceEquals(p, parentTransform)) return;
			for (Transform t = p; !ReferenceEquals(t, null); t = t.parentTransform) {
				if (ReferenceEquals(t, this)) {
					Debug.LogError("Cannot make '" + name + "' a child of itself or of one of its children.");
					return;
				}
			}
			bool wasActive = go.activeInHierarchy;
			Vector3 worldPos = position, worldScale = lossyScale;
			Quaternion worldRot = rotation;
			Siblings.Remove(this);
			parentTransform = p;
			Siblings.Add(this);
			if (worldPositionStays) {
				position = worldPos;
				rotation = worldRot;
				Vector3 ps = ReferenceEquals(p, null) ? Vector3.one : p.lossyScale;
				localScl = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
			}
			if (wasActive != go.activeInHierarchy) HostLoop.ActivationChanged(go, !wasActive);
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Finds a direct child by name, or a descendant by a path "a/b/c"; inactive children are found too.
		public Transform Find(string n) {
			Transform current = this;
			foreach (string part in n.Split('/')) {
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in current.children) {
					if (c.go.name == part) { next = c; break; }
				}
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		List<Transform> Siblings { get { return ReferenceEquals(parentTransform, null) ? HostLoop.RootTransforms : parentTransform.children; } }

		public void SetSiblingIndex(int index) {
			List<Transform> s = Siblings;
			s.Remove(this);
			s.Insert(Math.Max(0, Math.Min(index, s.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		// Walks the children by index like Unity, so the loop survives changes.
		public IEnumerator GetEnumerator() {
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}

		// ---- Position, rotation, scale ----

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position {
			get { return ReferenceEquals(parentTransform, null) ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = ReferenceEquals(parentTransform, null) ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return ReferenceEquals(parentTransform, null) ? localRot : parentTransform.rotation * localRot; }
			set { localRot = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale {
			get { return ReferenceEquals(parentTransform, null) ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		/// <summary>
		/// The point is mapped with the world rotation and lossyScale. Unity composes the full
		/// parent matrices instead, so under a non-uniformly scaled parent with a rotated child the
		/// result can differ from Unity's.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}
	}

	// UI transform. The local position is kept; anchoredPosition and rect are worked out from the anchors,
	// the pivot and the parent's rect as in Unity.
	public sealed class RectTransform : Transform {
		public enum Axis { Horizontal = 0, Vertical = 1 }

		internal Vector2 anchorMinValue = new Vector2(0.5f, 0.5f), anchorMaxValue = new Vector2(0.5f, 0.5f), pivotValue = new Vector2(0.5f, 0.5f);
		internal Vector2 sizeDeltaValue = new Vector2(100f, 100f);

		public Vector2 sizeDelta { get { return sizeDeltaValue; } set { Vector2 a = anchoredPosition; sizeDeltaValue = value; anchoredPosition = a; } }
		public Vector2 pivot { get { return pivotValue; } set { Vector2 a = anchoredPosition; pivotValue = value; anchoredPosition = a; } }

		Rect ParentRect {
			get {
				RectTransform p = parentTransform as RectTransform;
				// With no RectTransform parent the parent rect is empty, so a root's rect is only
				// its sizeDelta around the pivot (100 by 100 by default). In Unity a screen-space
				// canvas drives its root rect to the screen size.
				return ReferenceEquals(p, null) ? new Rect(0, 0, 0, 0) : p.rect;
			}
		}

		Vector2 AnchorReference {
			get {
				Rect pr = ParentRect;
				return new Vector2(
					pr.x + pr.width * (anchorMinValue.x + (anchorMaxValue.x - anchorMinValue.x) * pivotValue.x),
					pr.y + pr.height * (anchorMinValue.y + (anchorMaxValue.y - anchorMinValue.y) * pivotValue.y));
			}
		}

		public Vector2 anchoredPosition {
			get { Vector2 r = AnchorReference; return new Vector2(localPos.x - r.x, localPos.y - r.y); }
			set { Vector2 r = AnchorReference; localPos = new Vector3(value.x + r.x, value.y + r.y, localPos.z); }
		}

		public Vector3 anchoredPosition3D {
			get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, localPos.z); }
			set { anchoredPosition = new Vector2(value.x, value.y); localPos.z = value.z; }
		}

		public Rect rect {
			get {
				Rect pr = ParentRect;
				float w = pr.width * (anchorMaxValue.x - anchorMinValue.x) + sizeDeltaValue.x;
				float h = pr.height * (anchorMaxValue.y - anchorMinValue.y) + sizeDeltaValue.y;
				return new Rect(-pivotValue.x * w, -pivotValue.y * h, w, h);
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size) {
			Rect pr = ParentRect;
			Vector2 sd = sizeDelta;
			if (axis == Axis.Horizontal) sd.x = size - pr.width * (anchorMaxValue.x - anchorMinValue.x);
			else sd.y = size - pr.height * (anchorMaxValue.y - anchorMinValue.y);
			sizeDelta = sd;
		}
	}
}
