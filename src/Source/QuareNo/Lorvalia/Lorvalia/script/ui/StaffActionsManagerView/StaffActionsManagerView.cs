/*
 * Keeps a panel of staff action toggles in step with one staff member. OPEN_ACTIONS_PANEL supplies
 * the requesting staff token, and its staff is remembered in currentStaff. The parameterless panel
 * signal, district selection and executed moves then redraw that same staff. Each redraw first
 * gives every toggle the candidate's command points and the action's logistics cost. It then
 * forces toggles off when the staff cannot act at all, or when a staff member other than the
 * candidate has an unpaid salary. Later calls overwrite earlier ones, so the order of these passes
 * decides what the toggles end up showing.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;

public class StaffActionsManagerView : StaffActionsManagerViewViewBase
{
    [SerializeField] private RallyActionResolverView rally;
    [SerializeField] private CampaignActionResolverView campaign;
    [SerializeField] private GiftActionResolverView gift;
    [SerializeField] private BribeActionResolverView bribe;
    [SerializeField] private RaiseFundsActionResolverView raiseFunds;
    [SerializeField] private SettleActionResolverView settle;
    [SerializeField] private BlockadeActionResolverView blockade;
    [SerializeField] private FabricateActionResolverView fabricate;
    [SerializeField] private ThreatenActionResolverView threaten;
    [SerializeField] private ExpelActionResolverView expel;
    [SerializeField] private InvestigateActionResolverView investigate;
    [SerializeField] private ExtraMoveActionResolverView extraMove;
    [SerializeField] private ReportActionResolverView report;
    [SerializeField] private PeoplePowerActionResolverView peoplePower;
    [SerializeField] private InspireActionResolverView inspire;
    [SerializeField] private StaffActionToggleDisplay powerInterruptionToggleDisplay;
    [SerializeField] private StaffActionToggleDisplay distractVotersToggleDisplay;
    /// <summary>
    /// Set only by OnOpenActionsPanel and null until then. The other listeners redraw this staff
    /// instead of reading any signal parameters.
    /// </summary>
    private StaffViewModel currentStaff;

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotNull(rally);
        Assertion.AssertNotNull(campaign);
        Assertion.AssertNotNull(gift);
        Assertion.AssertNotNull(bribe);
        Assertion.AssertNotNull(raiseFunds);
        Assertion.AssertNotNull(settle);
        Assertion.AssertNotNull(blockade);
        Assertion.AssertNotNull(fabricate);
        Assertion.AssertNotNull(threaten);
        Assertion.AssertNotNull(expel);
        Assertion.AssertNotNull(investigate);
        Assertion.AssertNotNull(extraMove);
        Assertion.AssertNotNull(report);
        Assertion.AssertNotNull(peoplePower);
        Assertion.AssertNotNull(inspire);
        Assertion.AssertNotNull(powerInterruptionToggleDisplay);
        Assertion.AssertNotNull(distractVotersToggleDisplay);

        // Three of these four signals share one handler that ignores its parameters and redraws
        // the remembered staff.
        GameSignals.OPEN_ACTIONS_PANEL.AddListener(OnOpenActionsPanel);
        GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.AddListener(OnOpenActionsPanelNoParameters);
        GameSignals.DISTRICT_SELECTED.AddListener(OnOpenActionsPanelNoParameters);
        GameSignals.MOVE_EXECUTED.AddListener(OnOpenActionsPanelNoParameters);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        GameSignals.OPEN_ACTIONS_PANEL.RemoveListener(OnOpenActionsPanel);
        GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.RemoveListener(OnOpenActionsPanelNoParameters);
        GameSignals.DISTRICT_SELECTED.RemoveListener(OnOpenActionsPanelNoParameters);
        GameSignals.MOVE_EXECUTED.RemoveListener(OnOpenActionsPanelNoParameters);
    }

    public override void SetStaffExecuted()
    {
    }

    private void OnOpenActionsPanel(ISignalParameters parameters)
    {
        // This is a direct cast: a value of another type throws InvalidCastException, and a
        // missing value gives null, so the next line throws.
        StaffTokenView staffTokenViewRequester = (StaffTokenView)parameters.GetParameter("StaffTokenViewRequester");
        StaffViewModel staffViewModel = staffTokenViewRequester.Staff;
        currentStaff = staffViewModel;
        UpdateDisplay(staffViewModel);
    }

    private void UpdateDisplay(StaffViewModel staff)
    {
        // Command points are read from the staff's parent candidate, not from the staff itself.
        int commandPoints = staff.ParentCandidate.CommandPoints;
        // In this first pass each toggle gets the command points and the cost its controller
        // resolves for this staff. The last two actions have no dedicated resolver, so they use
        // ResolveLogistics with a named variable.
        rally.actionToggle.UpdateDisplay(commandPoints, CampaignController.ResolveRallyLogistics(staff));
        campaign.actionToggle.UpdateDisplay(commandPoints, SortieController.ResolveCampaignLogistics(staff));
        gift.actionToggle.UpdateDisplay(commandPoints, GiftController.ResolveGiftLogistics(staff));
        bribe.actionToggle.UpdateDisplay(commandPoints, BribeController.ResolveBribeLogistics(staff));
        raiseFunds.actionToggle.UpdateDisplay(commandPoints, RaiseFundsController.ResolveRaiseFundsLogistics(staff));
        settle.actionToggle.UpdateDisplay(commandPoints, SettleController.ResolveSettleLogistics(staff));
        blockade.actionToggle.UpdateDisplay(commandPoints, BlockadeController.ResolveBlockadeLogistics(staff));
        fabricate.actionToggle.UpdateDisplay(commandPoints, FabricateController.ResolveFabricateLogistics(staff));
        threaten.actionToggle.UpdateDisplay(commandPoints, TerrorizeController.ResolveThreatenLogistics(staff));
        expel.actionToggle.UpdateDisplay(commandPoints, ExpelController.ResolveExpelLogistics(staff));
        investigate.actionToggle.UpdateDisplay(commandPoints, InvestigateController.ResolveInvestigateLogistics(staff));
        extraMove.actionToggle.UpdateDisplay(commandPoints, MoveController.ResolveExtraMoveLogistics(staff));
        report.actionToggle.UpdateDisplay(commandPoints, ReportController.ResolveReportLogistics(staff));
        peoplePower.actionToggle.UpdateDisplay(commandPoints, PeoplePowerController.ResolvePeoplePowerLogistics(staff));
        inspire.actionToggle.UpdateDisplay(commandPoints, InspireController.ResolveInspireLogistics(staff));
        powerInterruptionToggleDisplay.UpdateDisplay(commandPoints, ResolveLogistics(staff, "PowerInterruptionLogistics"));
        distractVotersToggleDisplay.UpdateDisplay(commandPoints, ResolveLogistics(staff, "DistractVotersLogistics"));

        // A staff that cannot act gets every toggle switched off and skips the salary check, since
        // everything is already disabled.
        if (!staff.CanExecuteActions())
        {
            DisableAllActions(staff);
            return;
        }

        // Candidate staff are exempt from the salary check. Other staff with an unpaid salary have
        // their toggles forced off through the bool overload. Raise funds is not redrawn here,
        // unlike in DisableAllActions, so it keeps the state from the first pass.
        if (staff.Type != StaffType.Candidate && !staff.SalaryPaid)
        {
            rally.actionToggle.UpdateDisplay(false, CampaignController.ResolveRallyLogistics(staff));
            campaign.actionToggle.UpdateDisplay(false, SortieController.ResolveCampaignLogistics(staff));
            gift.actionToggle.UpdateDisplay(false, GiftController.ResolveGiftLogistics(staff));
            bribe.actionToggle.UpdateDisplay(false, BribeController.ResolveBribeLogistics(staff));
            settle.actionToggle.UpdateDisplay(false, SettleController.ResolveSettleLogistics(staff));
            blockade.actionToggle.UpdateDisplay(false, BlockadeController.ResolveBlockadeLogistics(staff));
            fabricate.actionToggle.UpdateDisplay(false, FabricateController.ResolveFabricateLogistics(staff));
            threaten.actionToggle.UpdateDisplay(false, TerrorizeController.ResolveThreatenLogistics(staff));
            expel.actionToggle.UpdateDisplay(false, ExpelController.ResolveExpelLogistics(staff));
            investigate.actionToggle.UpdateDisplay(false, InvestigateController.ResolveInvestigateLogistics(staff));
            extraMove.actionToggle.UpdateDisplay(false, MoveController.ResolveExtraMoveLogistics(staff));
            report.actionToggle.UpdateDisplay(false, ReportController.ResolveReportLogistics(staff));
            peoplePower.actionToggle.UpdateDisplay(false, PeoplePowerController.ResolvePeoplePowerLogistics(staff));
            inspire.actionToggle.UpdateDisplay(false, InspireController.ResolveInspireLogistics(staff));
            powerInterruptionToggleDisplay.UpdateDisplay(false, ResolveLogistics(staff, "PowerInterruptionLogistics"));
            distractVotersToggleDisplay.UpdateDisplay(false, ResolveLogistics(staff, "DistractVotersLogistics"));
        }
    }

    /// <summary>
    /// Redraws all seventeen toggles with false. The logistics values are recomputed the same way
    /// as in the first pass, so only the enabled state changes.
    /// </summary>
    private void DisableAllActions(StaffViewModel staff)
    {
        rally.actionToggle.UpdateDisplay(false, CampaignController.ResolveRallyLogistics(staff));
        campaign.actionToggle.UpdateDisplay(false, SortieController.ResolveCampaignLogistics(staff));
        gift.actionToggle.UpdateDisplay(false, GiftController.ResolveGiftLogistics(staff));
        raiseFunds.actionToggle.UpdateDisplay(false, RaiseFundsController.ResolveRaiseFundsLogistics(staff));
        bribe.actionToggle.UpdateDisplay(false, BribeController.ResolveBribeLogistics(staff));
        settle.actionToggle.UpdateDisplay(false, SettleController.ResolveSettleLogistics(staff));
        blockade.actionToggle.UpdateDisplay(false, BlockadeController.ResolveBlockadeLogistics(staff));
        fabricate.actionToggle.UpdateDisplay(false, FabricateController.ResolveFabricateLogistics(staff));
        threaten.actionToggle.UpdateDisplay(false, TerrorizeController.ResolveThreatenLogistics(staff));
        expel.actionToggle.UpdateDisplay(false, ExpelController.ResolveExpelLogistics(staff));
        investigate.actionToggle.UpdateDisplay(false, InvestigateController.ResolveInvestigateLogistics(staff));
        extraMove.actionToggle.UpdateDisplay(false, MoveController.ResolveExtraMoveLogistics(staff));
        report.actionToggle.UpdateDisplay(false, ReportController.ResolveReportLogistics(staff));
        peoplePower.actionToggle.UpdateDisplay(false, PeoplePowerController.ResolvePeoplePowerLogistics(staff));
        inspire.actionToggle.UpdateDisplay(false, InspireController.ResolveInspireLogistics(staff));
        powerInterruptionToggleDisplay.UpdateDisplay(false, ResolveLogistics(staff, "PowerInterruptionLogistics"));
        distractVotersToggleDisplay.UpdateDisplay(false, ResolveLogistics(staff, "DistractVotersLogistics"));
    }

    /// <summary>
    /// Looks up the district the staff currently stands in and passes it, together with the
    /// variable name, to LogisticsUtils.
    /// </summary>
    private static int ResolveLogistics(StaffViewModel staff, string logisticsVariableName)
    {
        DistrictViewModel districtViewModel = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
        return LogisticsUtils.ResolveLogistics(staff, districtViewModel, logisticsVariableName);
    }

    private void OnOpenActionsPanelNoParameters(ISignalParameters parameters)
    {
        // Before any OPEN_ACTIONS_PANEL has arrived there is no staff to redraw, so the signal is
        // ignored.
        if (currentStaff == null)
        {
            return;
        }
        UpdateDisplay(currentStaff);
    }
}
