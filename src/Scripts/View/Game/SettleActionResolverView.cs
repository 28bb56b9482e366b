using UnityEngine;

namespace Game {
	/// <summary>
	/// The view for an active settle token staff representative
	/// </summary>
	public class SettleActionResolverView : SettleActionResolverViewViewBase {
		public StaffActionToggleDisplay actionToggle;

		override public void Awake() {
			base.Awake();

			// The toggle display is fetched from this GameObject and must be present there.
			this.actionToggle = GetComponent<StaffActionToggleDisplay>();

			Assertion.AssertNotNull(actionToggle);
		}
	}
}
