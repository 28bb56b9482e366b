/*
 * Fetches the StaffActionToggleDisplay on the same GameObject at Awake into the public
 * actionToggle field and asserts it exists.
 */
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Visual representation for the InvestigateAction.
/// </summary>
public class InvestigateActionResolverView : InvestigateActionResolverViewViewBase {
	public StaffActionToggleDisplay actionToggle;

	public override void Awake() {
		base.Awake();
		actionToggle = GetComponent<StaffActionToggleDisplay>();
		Assertion.AssertNotNull(actionToggle);
	}
}
