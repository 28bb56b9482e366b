/*
 * Awake subscribes to the concern-changed signal, and OnDestroy removes the listener. Init stores
 * the concern and draws its name, value and matching-candidates panel. Init must run before any
 * signal arrives, because the handler reads the stored concern's name.
 */
using UnityEngine;
using Common.Signal;

namespace Game
{
	/// <summary>
	/// Event concern display that takes and handles display requests for concerns.
	/// </summary>
	internal class EventConcernDisplay : EventDisplay
	{
		[SerializeField] private ConcernSimpleDisplay concernDisplay;
		[SerializeField] private MatchingCandidatesToConcernDisplay matchingConcernDisplay;
		private ConcernViewModel concern;

		[SerializeField] private float animationDuration = 2;

		private void Awake ()
		{
			Assertion.AssertNotNull (concernDisplay);
			Assertion.AssertNotNull (matchingConcernDisplay);
			Assertion.Assert (animationDuration > 0);

			GameSignals.EVENT_CONCERN_CHANGED.AddListener (OnValueChanged);
		}
	
		private void OnDestroy ()
		{
			GameSignals.EVENT_CONCERN_CHANGED.RemoveListener (OnValueChanged);
		}

		public void Init (ConcernViewModel concern)
		{
			this.concern = concern;
			Assertion.AssertNotNull (this.concern);

			UpdateDisplay ();
		}

		public override void UpdateDisplay ()
		{
			concernDisplay.UpdateDisplay (concern.Name, concern.Value);
			matchingConcernDisplay.UpdateDisplay (concern);
		}

		private void OnValueChanged (ISignalParameters parameters)
		{
			string concernName = parameters.GetParameter ("ConcernName") as string;
			// The signal is raised for any concern, so changes for other concern names are
			// ignored.
			if (!concern.Name.Equals (concernName))
			{
				return;
			}

			int prevValue = (int)parameters.GetParameter ("PreviousValue");
			int value = (int)parameters.GetParameter ("CurrentValue");

			// Only the simple display is animated on a change. The matching-candidates panel
			// refreshes only when UpdateDisplay is called.
			concernDisplay.AnimateDisplay (concern.Name, prevValue, value, animationDuration);
		}
	}
}
