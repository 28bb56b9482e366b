// Stand-in for Unity (UnityEngine): colliders, Ray, RaycastHit, LayerMask and Physics. No physics world exists headless: nothing is hit.
namespace UnityEngine {
	public struct Ray {
		private Vector3 rayOrigin;
		private Vector3 rayDirection;

		public Ray(Vector3 origin, Vector3 direction) {
			rayOrigin = origin;
			rayDirection = direction.normalized;
		}
	}

	public struct RaycastHit {
		private Collider hitCollider;

		public Collider collider { get { return hitCollider; } }
	}

	public struct LayerMask {
		private int mask;

		public int value { get { return mask; } set { mask = value; } }
	}

	public class Collider : Component {
		// A collider with no shape: its bounds are the point where its object stands.
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class Collider2D : Behaviour {
		// No shape is known headless, so no point is inside.
		public bool OverlapPoint(Vector2 point) { return false; }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
