using UnityEngine;

namespace Game {
	/// <summary>
	/// The body of a staff token in the token passing menu
	/// for staff to report a scandal 
	/// </summary>
	public class ReportActionResolverView : ReportActionResolverViewViewBase {
		public StaffActionToggleDisplay actionToggle;

		override public void Awake() {
			base.Awake();

			// The toggle display must be on this same GameObject. Awake fails the assertion when
			// it is absent.
			this.actionToggle = GetComponent<StaffActionToggleDisplay>();

			Assertion.AssertNotNull(actionToggle);
		}
	}
}
