/*
 * Handles both the normal and the silent staff selection commands in the same way, with nothing
 * different for the silent one. When nothing is selected, nothing happens. When the selected staff
 * belongs to an AI-controlled candidate, actions panel use is cancelled. Otherwise the staff's
 * token view is resolved through the query system and the actions panel is asked to open for it.
 */
using Common;
using Common.Query;
using UnityEngine;

public class ActionsPanelResponderView : ActionsPanelResponderViewViewBase
{
    public override void SelectStaffExecuted()
    {
        this.OnSelectStaff();
    }

    public override void SelectStaffSilentlyExecuted()
    {
        this.OnSelectStaff();
    }

    private void OnSelectStaff()
    {
        if (StaffSelectionManager.SelectedStaff == null)
        {
            return;
        }
        if (StaffSelectionManager.SelectedStaff.ParentCandidate.IsAiControlled())
        {
            Game.GameSignals.CANCEL_ACTIONS_PANEL_USAGE.Dispatch();
        }
        else
        {
            this.OpenActionsPanel(StaffSelectionManager.SelectedStaff);
        }
    }

    private void OpenActionsPanel(StaffViewModel staff)
    {
        IQueryRequest queryRequest = QuerySystem.Start("ResolveStaffTokenView");
        queryRequest.AddParameter("StaffViewModel", staff);
        StaffTokenView staffTokenView = QuerySystem.Complete<StaffTokenView>(queryRequest);
        Game.ActionsPanelHandler.RequestOpen(staffTokenView);
    }
}
