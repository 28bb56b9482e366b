/*
 * Shows a candidate's money in the event window through a FundsDisplay. Init must run before
 * UpdateDisplay, because it supplies the candidate. Every EVENT_FUNDS_CHANGED signal animates from
 * PreviousValue to CurrentValue over animationDuration, with no check of which candidate changed.
 */
using Common.Signal;
using Common.Query;
using UnityEngine;

namespace Game
{
	internal class EventFundsDisplay : EventDisplay
	{
		[SerializeField]
		private FundsDisplay display;

		private CandidateViewModel candidate;
		
		[SerializeField]
		private float animationDuration = 2.0f;
		
		private void Awake()
		{
			Assertion.AssertNotNull(display);

			GameSignals.EVENT_FUNDS_CHANGED.AddListener(OnFundsChanged);
		}

		private void OnDestroy()
		{
			GameSignals.EVENT_FUNDS_CHANGED.RemoveListener(OnFundsChanged);
		}

		public void Init(CandidateViewModel candidate)
		{
			this.candidate = candidate;
			Assertion.AssertNotNull(this.candidate);

			UpdateDisplay();
		}

		public override void UpdateDisplay()
		{
			display.UpdateDisplay(candidate.Money);
		}

		private void OnFundsChanged(ISignalParameters parameters)
		{
			int previousMoney = (int)parameters.GetParameter("PreviousValue");
			int currentMoney = (int)parameters.GetParameter("CurrentValue");
			display.AnimateDisplay(previousMoney, currentMoney, animationDuration);
		}
	}
}
