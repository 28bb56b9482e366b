/*
 * Event action that deposits a fixed amount into the current candidate's funds and broadcasts the
 * balance before and after the deposit.
 */
using UnityEngine;
using Common;
using Common.Signal;

namespace Game
{
	[Group("Candidate")]
	class AddFunds : EventAction
	{
		public AddFunds()
		{
			
		}
		
		[TextHint("The amount of money to add. It should be a positive value.")]
		[GreaterThanZero]
		public NamedInt amount { get; set; }
		
		
		public override bool CanExecute(out string reason)
		{
			reason = null;
			return true;
		}



		public override void Execute()
		{
			Assertion.Assert(amount.Value >= 0);

			// Read before Deposit, so listeners can animate from the old balance to the new one.
			int previousValue = CurrentCandidate.Money;
			CurrentCandidate.Deposit(amount.Value);

			Signal signal = GameSignals.EVENT_FUNDS_CHANGED;
			signal.ClearParameters();
			signal.AddParameter("PreviousValue", previousValue);
			signal.AddParameter("CurrentValue", CurrentCandidate.Money);
			signal.Dispatch();
		}

		public override string GenerateEffectLabel()
		{
			// The label is the funds icon markup followed by the amount as signed text.
			return "<a name=\"Funds\"><quad class=\"funds\"></a>" + TextUtils.AsSignedText(amount.Value);
		}
	}
}
