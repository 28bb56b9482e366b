using Common;
using Common.Fsm;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// A pooled player of one sound effect: plays a clip at the given volume on its AudioSource and goes back
    /// to its pool (SoundEffectHandler's object pool) once the clip has played.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    [RequireComponent(typeof(SwarmItem))]
    class SoundEffectPlayer : MonoBehaviour
    {
        private AudioSource audioSource;
        private SwarmItem swarm;
        private CountdownTimer playbackTime;
        private bool playing;

        void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            Assertion.AssertNotNull(audioSource);

            swarm = GetComponent<SwarmItem>();
            Assertion.AssertNotNull(swarm);

            playbackTime = new CountdownTimer(1.0f, "SystemTime");
        }

        public float Volume
        {
            get { return audioSource.volume; }
            set { audioSource.volume = value; }
        }

        public void Play(AudioClip clip)
        {
            Assertion.AssertNotNull(clip);

            audioSource.clip = clip;
            audioSource.Play();

            playbackTime.Reset(clip.length);
            playing = true;
        }

        void Update()
        {
            if (!playing)
            {
                return;
            }

            playbackTime.Update();
            if (playbackTime.HasElapsed())
            {
                playing = false;
                audioSource.Stop();
                swarm.Kill();
            }
        }
    }
}
