/*
 * Caches the StaffActionToggleDisplay on the same GameObject during Awake and asserts that it
 * exists.
 */
using UnityEngine;


namespace Game {
	public class RallyActionResolverView : RallyActionResolverViewViewBase {
		public StaffActionToggleDisplay actionToggle;

		override public void Awake() {
			base.Awake();

			this.actionToggle = GetComponent<StaffActionToggleDisplay>();

			Assertion.AssertNotNull(this.actionToggle);
		}
	}
}
