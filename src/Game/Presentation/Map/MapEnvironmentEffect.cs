/*
 * At each END_DAY_TRANSITION, decides at random whether the map's ambient particle effect runs.
 * The two signals are looked up by name once, in Awake. With chance probability the effect plays
 * and the effect ambient signal is dispatched. Otherwise the particles are cleared and stopped,
 * and the normal-day signal is dispatched.
 */
using Common.Signal;
using UnityEngine;

using Signal = Common.Signal.Signal;
using Assertion = Common.Assertion;

namespace Game
{
    internal class MapEnvironmentEffect : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem effect;

        [SerializeField]
        private string effectAmbientSignalName;

        [SerializeField]
        private string normalDayAmbientSignalName = "PlayNormalDay";

        private Signal normalDayAmbientSignal;
        private Signal effectAmbientSignal;

        [SerializeField]
        private float probability = 0.5f;

        private void Awake()
        {
            Assertion.AssertNotNull(effect);
            Assertion.AssertNotEmpty(normalDayAmbientSignalName);
            Assertion.AssertNotEmpty(effectAmbientSignalName);

            normalDayAmbientSignal = GameSignals.GetSignal(normalDayAmbientSignalName);
            effectAmbientSignal = GameSignals.GetSignal(effectAmbientSignalName);

            GameSignals.END_DAY_TRANSITION.AddListener(TryPlayEffect);
        }

        private void OnDestroy()
        {
            GameSignals.END_DAY_TRANSITION.RemoveListener(TryPlayEffect);
        }

        private void TryPlayEffect(ISignalParameters parameters)
        {
            // Random.value lies in [0, 1]. Example: probability 0.3 means a roll of 0.7 gives a
            // normal day and a roll of 0.2 plays the effect; probability 1 always plays it.
            if (Random.value > probability)
            {
                // Clear removes particles already alive so they vanish at once, and Stop halts new
                // emission.
                effect.Clear();
                effect.Stop();

                normalDayAmbientSignal.Dispatch();
            }
            else
            {
                effect.Play();
                
                effectAmbientSignal.Dispatch();
            }
        }
    }
}
