/*
 * Unity view that, on Awake, takes the StaffActionToggleDisplay on its own GameObject and asserts
 * that one is present.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Common.Signal;
using Common;

public class ThreatenActionResolverView : ThreatenActionResolverViewViewBase
{
    public StaffActionToggleDisplay actionToggle;

    public override void Awake()
    {
        base.Awake();
        actionToggle = GetComponent<StaffActionToggleDisplay>();
        Assertion.AssertNotNull(actionToggle);
    }
}
