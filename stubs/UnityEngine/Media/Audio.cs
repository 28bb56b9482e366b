// Stand-in for Unity (UnityEngine): AudioSource. It keeps its clip, volume and playing state; no sound is made.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		private AudioClip currentClip;
		private float currentVolume = 1f;
		private bool playing;

		public AudioClip clip { get { return currentClip; } set { currentClip = value; } }
		// Kept in 0..1 as Unity does.
		public float volume { get { return currentVolume; } set { currentVolume = Mathf.Clamp01(value); } }
		public bool isPlaying { get { return playing; } }

		public void Play() { playing = currentClip != null; }
		public void Stop() { playing = false; }
	}
}
