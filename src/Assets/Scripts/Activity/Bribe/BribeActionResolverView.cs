/*
 * Caches the StaffActionToggleDisplay on the same GameObject at Awake and asserts that it is
 * present.
 */
using Game;
using Common;

public class BribeActionResolverView : BribeActionResolverViewViewBase {
	public StaffActionToggleDisplay actionToggle;
	
	public override void Awake () {
		base.Awake();
		actionToggle = GetComponent<StaffActionToggleDisplay>();
		Assertion.AssertNotNull(actionToggle);
	}
}
