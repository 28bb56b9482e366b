/*
 * Mirrors the shared selection onto one staff token: when a selection command runs, the token
 * whose Staff equals StaffSelectionManager.SelectedStaff is selected and any other token is
 * unselected. The normal path calls Select(false) and the silent path calls Select(true).
 */
using UnityEngine;

public class StaffSelectorView : StaffSelectorViewViewBase
{
    [SerializeField]
    private StaffTokenView owner;
    
    public override void Awake() 
    {
        base.Awake();

        Assertion.AssertNotNull(owner);
    }

    public override void SelectStaffExecuted()
    {
        if (owner.Staff == StaffSelectionManager.SelectedStaff)
        {
            owner.Select(false);    
        }
        else 
        {
            owner.Unselect();
        }
    }

    public override void SelectStaffSilentlyExecuted()
    {
        if (owner.Staff == StaffSelectionManager.SelectedStaff)
        {
            owner.Select(true);    
        }
        else 
        {
            owner.Unselect();
        }
    }
}
