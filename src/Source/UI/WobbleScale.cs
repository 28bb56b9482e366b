/*
 * Each frame while playing, scales the transform by 1 plus a sine of the time since Play, counted
 * on the named time reference. Stop puts back the scale that Awake found.
 */
using Common;
using Common.Time;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Makes its object pulse (scale up and down around its original scale) while playing, to draw attention.
    /// </summary>
    public class WobbleScale : MonoBehaviour
    {
        [SerializeField]
        private float amplitude = 0.15f;

        [SerializeField]
        private float cyclesPerSecond = 2.0f;

        [SerializeField]
        private string timeReferenceName = "SystemTime";

        private Transform cachedTransform;
        private Vector3 originalScale;
        private TimeReference timeReference;
        private bool playing;
        private float polledTime;

        private void Awake()
        {
            cachedTransform = transform;
            originalScale = cachedTransform.localScale;
            timeReference = TimeReferencePool.GetInstance().Get(timeReferenceName);
        }

        public void Play()
        {
            playing = true;
            // Restarting the time at zero makes each Play begin at the original scale, since
            // sin(0) is 0.
            polledTime = 0;
        }

        public void Stop()
        {
            playing = false;
            cachedTransform.localScale = originalScale;
        }

        private void Update()
        {
            if (!playing)
            {
                return;
            }

            polledTime += timeReference.DeltaTime;
            // With amplitude 0.15 and 2 cycles per second, the factor swings between 0.85 and
            // 1.15. At 0.125 s the angle is 0.125 × 2 × 2π = π/2, which gives a factor of 1.15.
            float factor = 1.0f + amplitude * Mathf.Sin(polledTime * cyclesPerSecond * 2.0f * Mathf.PI);
            cachedTransform.localScale = originalScale * factor;
        }
    }
}
