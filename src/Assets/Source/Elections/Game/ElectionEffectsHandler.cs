/*
 * Plays a particle effect for each election result and clears both effects when the election panel
 * closes: a win starts the candidate 1 effect, a loss the candidate 2 effect.
 */
using UnityEngine;
using Common;
using Common.Signal;

namespace Game
{
	class ElectionEffectsHandler : MonoBehaviour
	{
		[SerializeField]
		ParticleSystem candidate1Effect;
		[SerializeField]
		ParticleSystem candidate2Effect;


		private void Awake()
		{
			Assertion.AssertNotNull(candidate1Effect);
			Assertion.AssertNotNull(candidate2Effect);

			// Listeners registered here are removed in OnDestroy, so the signals keep no handle to
			// a destroyed object.
			GameSignals.ELECTION_WON.AddListener(this.OnElectionWon);
			GameSignals.ELECTION_LOSE.AddListener(this.OnElectionLose);
			GameSignals.CLOSE_ELECTION_PANEL.AddListener(this.StopEffects);
		}

		private void OnDestroy()
		{
			GameSignals.ELECTION_WON.RemoveListener(this.OnElectionWon);
			GameSignals.ELECTION_LOSE.RemoveListener(this.OnElectionLose);
			GameSignals.CLOSE_ELECTION_PANEL.RemoveListener(this.StopEffects);
		}

		private void OnElectionWon(ISignalParameters parameters)
		{
			this.candidate1Effect.gameObject.Activate();
			this.candidate1Effect.Play();
		}

		private void OnElectionLose(ISignalParameters parameters)
		{
			this.candidate2Effect.gameObject.Activate();
			this.candidate2Effect.Play();
		}

		private void StopEffects(ISignalParameters parameters)
		{
 			// Clear removes particles still alive after Stop, so nothing lingers when the objects
 			// are shown again.
 			this.candidate1Effect.Stop();
 			this.candidate1Effect.Clear ();
			this.candidate1Effect.gameObject.Deactivate();
			this.candidate2Effect.Stop();
			this.candidate2Effect.Clear ();
			this.candidate2Effect.gameObject.Deactivate();
		}
	}
}
