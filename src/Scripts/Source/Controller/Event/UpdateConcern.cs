/*
 * Changes one named concern in a district by a signed amount and broadcasts the concern name with
 * its value before and after. CanExecute never refuses. Execute asserts a non-zero amount, a
 * district ID, a concern name, and that the concern exists in that district.
 */
using Common;
using Common.Query;
using Common.Signal;
using UnityEngine;

namespace Game {

	[Group("District")]
	class UpdateConcern : EventAction {
		[TextHint("The amount of concern value to change. Can be positive or negative. Negative means to deduct.")]
		[NotZero]
		public NamedInt amount { get; set; }
		[TextHint("The district where the concern would be updated. Use districtId here.")]
		public NamedString districtId { get; set; }
		[TextHint("The name of the concern to be updated.")]
		[NotEmptyString]
		[ValidConcern]
		public NamedString concernName { get; set; }

		public UpdateConcern() {
		}

		public override bool CanExecute(out string reason) {
			reason = null;
			return true;
		}

		public override void Execute() {
			Assertion.Assert (amount.Value != 0);
			Assertion.AssertNotEmpty (districtId.Value, "districtId");
			Assertion.AssertNotEmpty (concernName.Value, "concernName");
			DistrictViewModel district = CoreUtils.GetDistrictViewModel (districtId.Value);
			ConcernViewModel concern = district.FindConcern (concernName.Value);
			Assertion.AssertNotNull (concern);
			// Taken before the change so the signal reports both values.
			int previousValue = concern.Value;
			// The sign picks the call: +3 calls Increase(3) and -3 calls Decrease(3).
			if (amount.Value > 0) {
				concern.Increase (amount.Value);
			} else if (amount.Value < 0) {
				concern.Decrease (Mathf.Abs(amount.Value));
			}
			Common.Signal.Signal signal = GameSignals.EVENT_CONCERN_CHANGED;
			signal.ClearParameters ();
			signal.AddParameter ("ConcernName", concernName.Value);
			signal.AddParameter ("PreviousValue", previousValue);
			signal.AddParameter ("CurrentValue", concern.Value);
			signal.Dispatch ();
		}

		public override string GenerateEffectLabel() {
			// The concern name is used twice: as the link target after "Concerns/", and
			// lower-cased as the quad class. The signed amount follows.
			return string.Format ("<a name=\"Concerns/{0}\"><quad class=\"{1}\"></a>{2}", concernName.Value, concernName.Value.ToLower(), TextUtils.AsSignedText(this.amount.Value));
		}
	}

}
