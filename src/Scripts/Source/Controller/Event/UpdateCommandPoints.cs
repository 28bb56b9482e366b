/*
 * Adds to or takes from the current candidate's command points by a signed amount, through the
 * injected candidateController. It then signals the old and new totals.
 */
using Common;
using Common.Query;
using Common.Signal;
using UnityEngine;

namespace Game {

	[Group("Candidate")]
	class UpdateCommandPoints : EventAction {
		[TextHint("The amount of CP to be updated. Can be positive or negative. Negative means to deduct CP.")]
		[NotZero]
		public NamedInt amount { get; set; }
		
		public CandidateController candidateController { get; set; }

		public UpdateCommandPoints() {
		}

		public override bool CanExecute(out string reason) {
			// Gains are never refused; only a deduction checks the balance. With amount -5 and 3
			// points the check fails with the "NotEnoughLogisticsNoParam" reason; with 5 points it
			// passes.
			if (amount.Value >= 0) {
				reason = null;
				return true;
			}
			bool hasEnough = CurrentCandidate.CommandPoints >= Mathf.Abs(amount.Value);
			reason = hasEnough ? null : LocalizationCenter.GetTranslation ("NotEnoughLogisticsNoParam");
			return hasEnough;
		}

		public override void Execute() {
			Assertion.Assert (amount.Value != 0);
			// Read before the change so the signal can carry both totals.
			int previousValue = CurrentCandidate.CommandPoints;
			if (amount.Value > 0) {
				candidateController.AddCommandPoints (CurrentCandidate, amount.Value);
			} else if (amount.Value < 0) {
				// A negative amount is turned into a positive count for UseCommandPoints, so -5
				// uses 5 points.
				candidateController.UseCommandPoints (CurrentCandidate, Mathf.Abs(amount.Value));
			}
			Common.Signal.Signal signal = GameSignals.EVENT_COMMAND_POINTS_CHANGED;
			signal.ClearParameters ();
			signal.AddParameter ("PreviousValue", previousValue);
			signal.AddParameter ("CurrentValue", CurrentCandidate.CommandPoints);
			signal.Dispatch ();
		}
		
		public override string GenerateEffectLabel() {
			return "<a name=\"CommandPoints\"><quad class=\"commandpoints\"></a>" + TextUtils.AsSignedText(this.amount.Value);
		}
	}

}
