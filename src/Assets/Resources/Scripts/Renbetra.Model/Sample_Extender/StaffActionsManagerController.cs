/*
 * Empty controller for the staff actions manager; initialization changes nothing.
 */
using UnityEngine;

public class StaffActionsManagerController : StaffActionsManagerControllerBase
{
    public StaffActionsManagerController()
    {
    }

    public override void InitializeStaffActionsManager(StaffActionsManagerViewModel staffActionsManager)
    {
    }
}
