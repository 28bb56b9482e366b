/*
 * Routes staff-selection and move signals for the game board into the view-model commands
 * inherited from the base class. Awake subscribes four GameSignals handlers and registers a
 * "GetStaffSelectionVisual" query resolver, and OnDestroy removes the same set, so the two lists
 * must stay in step. Selection requests pass the StaffViewModel from the signal straight to
 * ExecuteSelectStaff or its silent variant, while turn switches choose a staff themselves. A move
 * request is checked against StaffSelectionManager.SelectedStaff and, only if every check passes,
 * is forwarded as an EXECUTE_MOVE signal.
 */
using UnityEngine;
using Common.Query;
using Common.Utils;
using Game;
using Common.Signal;

public class StaffSelectionManagerView : StaffSelectionManagerViewViewBase 
{
    [SerializeField]
    private CandidatesManagerViewBase candidatesManagerView;
    [SerializeField]
    private StaffSelectionVisual staffSelectionVisual;

    public override void Awake() 
    {
        base.Awake();

        Assertion.AssertNotNull(candidatesManagerView);
        Assertion.AssertNotNull(staffSelectionVisual);

        GameSignals.SELECT_STAFF.AddListener(OnSelectStaff);
        GameSignals.SELECT_STAFF_SILENTLY.AddListener(SelectStaffSilently);
        GameSignals.SWITCH_TURN_EXECUTED.AddListener(OnSwitchTurn);
        GameSignals.MOVE_SELECTED_STAFF_TO_DISTRICT.AddListener(MoveSelectedStaff);

        // Any QuerySystem caller using this key gets the serialized visual back; OnDestroy removes
        // the resolver by the same key.
        QuerySystem.RegisterResolver("GetStaffSelectionVisual", (IQueryRequest request, IMutableQueryResult result) => {
                result.Set(staffSelectionVisual);
            });
    }

    public override void OnDestroy() 
    {
        base.OnDestroy();

        GameSignals.SELECT_STAFF.RemoveListener(OnSelectStaff);
        GameSignals.SELECT_STAFF_SILENTLY.RemoveListener(SelectStaffSilently);
        GameSignals.SWITCH_TURN_EXECUTED.RemoveListener(OnSwitchTurn);
        GameSignals.MOVE_SELECTED_STAFF_TO_DISTRICT.RemoveListener(MoveSelectedStaff);

        QuerySystem.RemoveResolver("GetStaffSelectionVisual");
    }

    private void OnSelectStaff(ISignalParameters parameters)
    {
        StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
        ExecuteSelectStaff(staff);
    }

    private void SelectStaffSilently(ISignalParameters parameters)
    {
        StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
        ExecuteSelectStaffSilently(staff);
    }

    private void OnSwitchTurn(ISignalParameters parameters)
    {
        // After a turn change this silently selects a staff for a human player. With no current
        // candidate it uses the first candidate's staff, otherwise the current candidate's staff;
        // an AI-controlled current candidate leaves the selection unchanged.
        CandidatesManagerViewModel manager = candidatesManagerView.CandidatesManager;
        if (manager.CurrentCandidate == null)
        {
            ExecuteSelectStaffSilently(manager.Candidate1.GetCandidateStaff());
        }
        else if (!manager.CurrentCandidate.IsAiControlled())
        {
            ExecuteSelectStaffSilently(manager.CurrentCandidate.GetCandidateStaff());
        }
    }

    private void MoveSelectedStaff(ISignalParameters parameters)
    {
        // Each guard below returns without dispatching anything: no selection, an AI-owned staff,
        // a staff that cannot move, a target equal to its current district, a distance of 2 or
        // more, or a blockade. With equal ids already filtered out, only a distance of 1 gets
        // through.
        if (StaffSelectionManager.SelectedStaff == null)
        {
            return;
        }

        if (StaffSelectionManager.SelectedStaff.ParentCandidate.IsAiControlled())
        {
            return;
        }

        if (!StaffSelectionManager.SelectedStaff.CanMove())
        {
            return;
        }

        // "as string" yields null for a parameter that is not a string, and the Equals call below
        // then throws.
        string districtId = parameters.GetParameter("DistrictId") as string;
        if (districtId.Equals(StaffSelectionManager.SelectedStaff.CurrentDistrict))
        {
            return;
        }

        int distance = CoreUtils.GetDistance(StaffSelectionManager.SelectedStaff.CurrentDistrict, districtId);
        if (distance > 1)
        {
            return;
        }

        DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);
        if (CoreUtils.IsBlockaded(StaffSelectionManager.SelectedStaff, district))
        {
            return;
        }

        // EXECUTE_MOVE is a shared Signal instance, so its old parameters are cleared before this
        // move's staff and district are added.
        Signal signal = GameSignals.EXECUTE_MOVE;
        signal.ClearParameters();
        signal.AddParameter("StaffViewModel", StaffSelectionManager.SelectedStaff);
        signal.AddParameter("District", district);
        signal.Dispatch();
    }
}
