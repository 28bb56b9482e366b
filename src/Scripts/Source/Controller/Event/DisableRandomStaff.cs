/*
 * Picks one of the current candidate's staff at random, using the generator resolved from
 * Container, and sets that staff's disable count to 1. The change is signalled only for a human
 * player.
 */
using Common;
using Common.Query;
using Common.Signal;

namespace Game {
	
	[Group("Staff")]
	class DisableRandomStaff : EventAction {
		
		
		public DisableRandomStaff() {
		}

		public override bool CanExecute(out string reason) {
			reason = null;
			return true;
		}

		public override void Execute() {
			Assertion.AssertNotNull (Container);
			IRandomNumberGenerator randomNumberGenerator = Container.Resolve<IRandomNumberGenerator> ();
			int randomStaffIndex = randomNumberGenerator.Range (0, CurrentCandidate.StaffList.Count);
			StaffViewModel staff = CurrentCandidate.StaffList [randomStaffIndex];
			// This assigns rather than adds, so a staff member already disabled for more ends up
			// at 1.
			staff.DisableCount = 1;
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
