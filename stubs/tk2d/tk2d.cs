// Stand-in for 2D Toolkit (tk2d), a sprite renderer for Unity: sprites and text meshes hold what is set (nothing is drawn);
// the animator plays clips by name and tells when a clip has run its time.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	[SerializeField] private Color _color = Color.white;
	[SerializeField] private Vector3 _scale = Vector3.one;
	[SerializeField] private string _spriteName;

	public Color color {
		get { return _color; }
		set { _color = value; }
	}

	public Vector3 scale {
		get { return _scale; }
		set { _scale = value; }
	}

	public void SetSprite(string spriteName) {
		_spriteName = spriteName;
	}
}

public class tk2dSprite : tk2dBaseSprite {
}

public class tk2dTextMesh : MonoBehaviour {
	[SerializeField] private string _text = "";
	[SerializeField] private Color _color = Color.white;

	public string text {
		get { return _text; }
		set { _text = value; }
	}

	public Color color {
		get { return _color; }
		set { _color = value; }
	}
}

[Serializable]
public class tk2dSpriteAnimationFrame {
}

[Serializable]
public class tk2dSpriteAnimationClip {
	public string name;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30f;

	// N frames at fps last N / fps seconds.
	public float Duration {
		get {
			int count = frames == null ? 0 : frames.Length;
			return count == 0 || fps <= 0f ? 0f : count / fps;
		}
	}
}

// The clips an animator can play.
public class tk2dSpriteAnimation : MonoBehaviour {
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name) {
		if (clips == null) return null;
		for (int i = 0; i < clips.Length; i++) {
			if (clips[i] != null && clips[i].name == name) return clips[i];
		}
		return null;
	}
}

// Plays one clip at a time through the frame loop. A clip ends once its Duration of Time has passed
// (a clip with no frames on the next frame); then AnimationCompleted is called.
public class tk2dSpriteAnimator : MonoBehaviour {
	[SerializeField] private tk2dSpriteAnimation library;

	private tk2dSpriteAnimationClip currentClip;
	private float elapsed;
	private bool playing;

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	public tk2dSpriteAnimation Library {
		get { return library; }
		set { library = value; }
	}

	public tk2dSpriteAnimationClip GetClipByName(string name) {
		return library == null ? null : library.GetClipByName(name);
	}

	public void Play(string name) {
		tk2dSpriteAnimationClip clip = GetClipByName(name);
		if (clip == null) {
			Debug.LogWarning("tk2dSpriteAnimator " + this.name + ": no clip named " + name);
			return;
		}
		Play(clip);
	}

	public void Play(tk2dSpriteAnimationClip clip) {
		currentClip = clip;
		elapsed = 0f;
		playing = clip != null;
	}

	private void Update() {
		if (!playing) return;
		elapsed += Time.deltaTime;
		// A little slack so float sums of frame times do not overrun by a frame.
		if (elapsed + 1e-5f < currentClip.Duration) return;

		playing = false;
		if (AnimationCompleted != null) AnimationCompleted(this, currentClip);
	}
}
