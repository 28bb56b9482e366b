// Stand-in for Unity (UnityEngine): asset holders (Sprite, Texture2D, Material, AudioClip, TextAsset).
// No art or sound is loaded: a missing asset is a blank placeholder that keeps its name and values.
namespace UnityEngine {
	public class Sprite : Object {
	}

	public class Texture2D : Object {
	}

	public class Material : Object {
	}

	public class AudioClip : Object {
		// A blank clip has no samples.
		public float length { get { return 0f; } }
	}

	public class TextAsset : Object {
		private readonly string content;

		public TextAsset() : this("") { }
		public TextAsset(string text) { content = text ?? ""; }

		public string text { get { return content; } }
	}
}
