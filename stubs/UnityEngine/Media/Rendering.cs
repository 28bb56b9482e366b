// Stand-in for Unity (UnityEngine): Camera (screen/world conversions by plain maths), Renderer, SpriteRenderer,
// ParticleSystem and CanvasGroup. They hold their values; nothing is drawn.
namespace UnityEngine {
	public class Camera : Behaviour {
		/// <summary>
		/// Unity's default values, fixed here; Unity's Camera lets fieldOfView and nearClipPlane be
		/// set.
		/// </summary>
		private const float FieldOfView = 60f;
		private const float NearClipPlane = 0.3f;

		public bool orthographic;
		public float orthographicSize = 5f;

		// Screen pixels (z = distance in front of the camera) to world space. The camera looks along its forward axis.
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float halfHeight = orthographic ? orthographicSize : position.z * (float)System.Math.Tan(FieldOfView * 0.5 * System.Math.PI / 180.0);
			float halfScreen = Screen.height * 0.5f;
			Vector3 local = new Vector3(
				(position.x - Screen.width * 0.5f) / halfScreen * halfHeight,
				(position.y - halfScreen) / halfScreen * halfHeight,
				position.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, NearClipPlane));
			Vector3 direction = orthographic
				? transform.rotation * new Vector3(0f, 0f, 1f)
				: ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position;
			return new Ray(origin, direction);
		}
	}

	public class Renderer : Component {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component {
		private bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		// Removes the live particles; there are none to draw headless.
		public void Clear() { }
	}

	public class CanvasGroup : Component {
		private float currentAlpha = 1f;

		// Kept in 0..1 as Unity does.
		public float alpha { get { return currentAlpha; } set { currentAlpha = Mathf.Clamp01(value); } }
	}
}
