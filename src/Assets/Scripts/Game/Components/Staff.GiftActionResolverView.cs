/*
 * Grabs the StaffActionToggleDisplay attached to this GameObject in Awake and asserts it exists.
 */
using UnityEngine;

using Game;

public class GiftActionResolverView : GiftActionResolverViewViewBase
{
	public StaffActionToggleDisplay actionToggle;

	public override void Awake()
	{
		base.Awake();
		actionToggle = GetComponent<StaffActionToggleDisplay>();
		Assertion.AssertNotNull(actionToggle);
	}
}
