/*
 * Tracks which staff member is currently selected. Both selection methods store the given staff as
 * SelectedStaff in the same way, and neither does anything more here.
 */
using UnityEngine;

public class StaffSelectionManagerController : StaffSelectionManagerControllerBase
{
    public StaffSelectionManagerController()
    {
    }

    public override void InitializeStaffSelectionManager(StaffSelectionManagerViewModel staffSelectionManager)
    {
    }

    public override void SelectStaff(StaffSelectionManagerViewModel staffSelectionManager, StaffViewModel staff)
    {
        staffSelectionManager.SelectedStaff = staff;
    }

    public override void SelectStaffSilently(StaffSelectionManagerViewModel staffSelectionManager, StaffViewModel staff)
    {
        staffSelectionManager.SelectedStaff = staff;
    }
}
