/*
 * Removes a fixed sum of money from the current candidate and signals the funds change with the
 * old and new amounts. The action is refused when the candidate holds less than that sum.
 */
using Common;
using Common.Query;
using Common.Signal;

namespace Game {

	[Group("Candidate")]
	class DeductFunds : EventAction {
		[TextHint("The amount of money to deduct. It should be a positive value.")]
		[GreaterThanZero]
		public NamedInt deductValue { get; set; }
		
		public DeductFunds() {
		}

		public override bool CanExecute(out string reason) {
			// The comparison is inclusive: with Money 100 and deductValue 100 the check passes,
			// and Execute leaves 0.
			bool canDeduct = CurrentCandidate.Money >= deductValue.Value;
			reason = canDeduct ? null : LocalizationCenter.GetTranslation ("NotEnoughFunds");
			return canDeduct;
		}

		public override void Execute() {
			Assertion.Assert (deductValue.Value >= 0);
			// Read before Withdraw so the signal can carry both values.
			int previousValue = CurrentCandidate.Money;
			CurrentCandidate.Withdraw (deductValue.Value);
			Common.Signal.Signal signal = GameSignals.EVENT_FUNDS_CHANGED;
			signal.ClearParameters ();
			signal.AddParameter ("PreviousValue", previousValue);
			signal.AddParameter ("CurrentValue", CurrentCandidate.Money);
			signal.Dispatch ();
		}
		
		public override string GenerateEffectLabel() {
			return "<a name=\"Funds\"><quad class=\"funds\"></a>-" + TextUtils.AsCommaSeparated(this.deductValue.Value);
		}
	}

}
