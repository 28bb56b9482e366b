/*
 * Shows the candidate's command points during an event. Init draws the current value; after that,
 * each command-points-changed signal animates from the previous value to the current one over
 * animationDuration.
 */
using UnityEngine;
using Common.Signal;

namespace Game
{
	internal class EventCommandDisplay : EventDisplay
	{
		[SerializeField] private CommandPointsDisplay display;
		private CandidateViewModel candidate;

		[SerializeField] private float animationDuration = 2;

		private void Awake ()
		{
			Assertion.AssertNotNull (display);

			GameSignals.EVENT_COMMAND_POINTS_CHANGED.AddListener (OnChange);
		}
	
		private void OnDestroy ()
		{
			GameSignals.EVENT_COMMAND_POINTS_CHANGED.RemoveListener (OnChange);
		}

		public void Init (CandidateViewModel candidate)
		{
			this.candidate = candidate;
			Assertion.AssertNotNull (this.candidate);

			UpdateDisplay ();
		}

		public override void UpdateDisplay ()
		{
			display.UpdateDisplay (candidate.CommandPoints);
		}

		private void OnChange (ISignalParameters parameters)
		{
			// Both parameters are unboxed straight to int, so the sender must attach ints.
			var prevValue = (int)parameters.GetParameter ("PreviousValue");
			var value = (int)parameters.GetParameter ("CurrentValue");

			// Animates from the values carried by the signal, not from the candidate's current
			// CommandPoints.
			display.AnimateDisplay (prevValue, value, animationDuration);
		}
	}
}
