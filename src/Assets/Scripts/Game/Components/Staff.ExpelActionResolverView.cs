/*
 * Caches the StaffActionToggleDisplay from its own GameObject in Awake and asserts it exists.
 */
using UnityEngine;

using Game;

public class ExpelActionResolverView : ExpelActionResolverViewViewBase
{
	public StaffActionToggleDisplay actionToggle;

	public override void Awake()
	{
		base.Awake();
		actionToggle = GetComponent<StaffActionToggleDisplay>();
		Assertion.AssertNotNull(actionToggle);
	}
}
