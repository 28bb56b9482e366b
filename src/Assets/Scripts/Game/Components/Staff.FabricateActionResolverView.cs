/*
 * Fetches the StaffActionToggleDisplay on this GameObject during Awake and asserts it is present.
 */
using UnityEngine;

using Game;

public class FabricateActionResolverView : FabricateActionResolverViewViewBase
{
	public StaffActionToggleDisplay actionToggle;

	public override void Awake()
	{
		base.Awake();
		actionToggle = GetComponent<StaffActionToggleDisplay>();
		Assertion.AssertNotNull(actionToggle);
	}
}
