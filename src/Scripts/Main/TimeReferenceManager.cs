/*
 * Owns the world time reference in the shared time reference pool and changes its scale when
 * pause, resume and speed-up signals arrive. Awake registers a world reference and a system
 * reference and subscribes to the signals, and OnDestroy unsubscribes. The stored world scale is
 * the value ResumeWorld restores, and other code changes it through SetWorldTimeScale.
 */
using Common.Signal;
using Common.Time;
using UnityEngine;

namespace Game
{
    public class TimeReferenceManager : MonoBehaviour
    {
        public const string WORLD_TIME = "WorldTime";
        public const string SYSTEM_TIME = "SystemTime";

        private TimeReferencePool pool;

        /// <summary>
        /// Holds the scale that ResumeWorld restores. Awake overwrites any inspector value with
        /// defaultTimeScale, and only SetWorldTimeScale changes it afterwards.
        /// </summary>
        [SerializeField]
        private float worldTimeScale = 0f;
        private TimeReference worldTimeReference;
        [SerializeField]
        private float defaultTimeScale = 1.0f;

        private void Awake()
        {
            worldTimeScale = defaultTimeScale;
            pool = TimeReferencePool.GetInstance();
            worldTimeReference = pool.Add(WORLD_TIME);
            // Only the world reference gets this flag. The system reference is added with its
            // defaults.
            worldTimeReference.AffectsGlobalTimeScale = true;
            worldTimeReference.TimeScale = worldTimeScale;
            pool.Add(SYSTEM_TIME);

            GameSignals.PAUSE_WORLD.AddListener(PauseWorld);
            GameSignals.RESUME_WORLD.AddListener(ResumeWorld);
            GameSignals.SPEED_UP_WORLD.AddListener(SpeedUpWorld);
        }

        private void OnDestroy()
        {
            GameSignals.PAUSE_WORLD.RemoveListener(PauseWorld);
            GameSignals.RESUME_WORLD.RemoveListener(ResumeWorld);
            GameSignals.SPEED_UP_WORLD.RemoveListener(SpeedUpWorld);
        }

        /// <summary>
        /// Only the reference is set to zero. worldTimeScale is kept so that ResumeWorld can bring
        /// it back.
        /// </summary>
        private void PauseWorld(ISignalParameters parameters)
        {
            this.worldTimeReference.TimeScale = 0f;
        }

        private void ResumeWorld(ISignalParameters parameters)
        {
            this.worldTimeReference.TimeScale = worldTimeScale;
        }

        private void SpeedUpWorld(ISignalParameters parameters)
        {
            // The speed-up factor of 3 is fixed and not stored, so a later resume returns to
            // worldTimeScale, not to 3.
            this.worldTimeReference.TimeScale = 3f;
        }

        /// <summary>
        /// The new scale is applied at once. Calling this while paused therefore sets the reference
        /// back to a running scale.
        /// </summary>
        public void SetWorldTimeScale(float timeScale)
        {
            this.worldTimeScale = timeScale;
            this.worldTimeReference.TimeScale = worldTimeScale;
        }

        public float WorldTimeScale
        {
            get { return this.worldTimeScale; }
        }
    }
}
