using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Visual representation for the Inspire Action resolver.
/// </summary>
public class InspireActionResolverView : InspireActionResolverViewViewBase {
	public StaffActionToggleDisplay actionToggle;

	public override void Awake() {
		base.Awake();
		// The toggle display must sit on the same GameObject as this view.
		actionToggle = GetComponent<StaffActionToggleDisplay>();
		Assertion.AssertNotNull(actionToggle);
	}
}
