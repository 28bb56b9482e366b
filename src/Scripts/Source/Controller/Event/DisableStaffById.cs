/*
 * Disables one staff member chosen by ID, searching the current candidate's staff first and then
 * the opponent's. CanExecute refuses when no staff matches or when the staff can no longer act.
 * Execute adds a larger disable count to opponent staff than to the candidate's own.
 */
using Common;

namespace Game {

	[Group("Staff")]
	class DisableStaffById : EventAction {
		[TextHint("The ID of the staff to be disabled. Better use preselection actions like GetRandomStaff for this.")]
		public NamedString staffId { get; set; }

		public DisableStaffById() {
		}

		public override bool CanExecute(out string reason) {
			Assertion.AssertNotNull (staffId);
			Assertion.AssertNotEmpty (staffId.Value);
			StaffViewModel staff = CurrentCandidate.FindStaffWithId (staffId.Value);
			if (staff == null) {
				staff = CurrentCandidate.Opponent.FindStaffWithId (staffId.Value);
			}
			if (staff == null) {
				reason = "Can't find staff";
				return false;
			}
			// A staff member that CanExecuteActions reports as unable to act is refused with the
			// localized "StaffAlreadyMoved" reason.
			bool res = staff.CanExecuteActions ();
			reason = res ? null : LocalizationCenter.GetTranslation ("StaffAlreadyMoved");
			return res;
		}

		public override void Execute() {
			StaffViewModel staff = CurrentCandidate.FindStaffWithId (this.staffId.Value);
			if (staff == null) {
				staff = CurrentCandidate.Opponent.FindStaffWithId (this.staffId.Value);
				// Opponent staff gets two counts and own staff one, so a staff member at 0 ends at
				// 2 or 1.
				staff.DisableCount += 2;
			} else {
				staff.DisableCount += 1;
			}
			Assertion.AssertNotNull (staff);
			if (!CurrentCandidate.IsAiControlled()) {
				Common.Signal.Signal signal = GameSignals.EVENT_STAFF_CHANGED;
				signal.ClearParameters ();
				signal.AddParameter ("StaffViewModel", staff);
				signal.Dispatch ();
			}
		}
		
		public override string GenerateEffectLabel() {
			return "<a name=\"DisableRandomStaff\"><quad class=\"loseturn\"></a>";
		}
	}

}
