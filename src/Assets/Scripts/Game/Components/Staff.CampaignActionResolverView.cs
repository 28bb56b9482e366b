/*
 * Looks up the StaffActionToggleDisplay on its own GameObject during Awake and asserts it exists.
 */
using UnityEngine;

using Game;

public class CampaignActionResolverView : CampaignActionResolverViewViewBase
{
	public StaffActionToggleDisplay actionToggle;

	public override void Awake()
	{
		base.Awake();
		actionToggle = GetComponent<StaffActionToggleDisplay>();
		Assertion.AssertNotNull(actionToggle);
	}
}
