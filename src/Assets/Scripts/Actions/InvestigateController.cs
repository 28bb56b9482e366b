/*
 * Carries out the Investigate staff action, which exposes the opponent's hidden scandal tokens in
 * the chosen district. InitializeInvestigate caches the price once. SetDistrict adjusts that
 * cached price by the candidate's bonuses to set the budget, so initialization must come before
 * SetDistrict. DoInvestigate pays budget and logistics, moves the opponent's scandal tokens into
 * the unchecked count, reopens the scandal and flags the action as exposed. It then logs a game
 * event and fills the opponent notification with the scandal count.
 */
using Game;

using Common;
using Common.Query;
using UnityEngine;

public class InvestigateController : InvestigateControllerBase
{
    public static readonly IntGameVariable INVESTIGATE_PRICE_GAME_VAR = new IntGameVariable("InvestigatePrice");
    private static readonly IntGameVariable investigateLogistics = new IntGameVariable("InvestigateLogistics");
    private const string ACTION_NAME = "Investigate";

    /// <summary>
    /// int.MinValue marks the price as not yet loaded; any non-positive value triggers a reload in
    /// InitializeInvestigate.
    /// </summary>
    private int basePrice = int.MinValue;

    [Inject]
    public ScandalController scandalController { get; set; }

    [Inject]
    public NotificationCenterController notificationCenterController { get; set; }

    [Inject]
    public GameTrackerController gameTrackerController { get; set; }

    [Inject]
    public GameEventController gameEventController { get; set; }

    [Inject]
    public PropertyController propertyController { get; set; }

    [Inject]
    public CandidateController candidateController { get; set; }

    [Inject]
    public ParameterController parameterController { get; set; }

    public override void InitializeInvestigate(InvestigateViewModel investigate)
    {
        // Loads the price only on the first call for this controller; the assert requires the game
        // variable to be positive.
        if (basePrice <= 0)
        {
            basePrice = ResolvePrice();
            Assertion.Assert(basePrice > 0);
        }
    }

    public override void Clear(StaffActionViewModel staffAction)
    {
        base.Clear(staffAction);

        InvestigateViewModel investigate = (InvestigateViewModel)staffAction;
        // Clearing resets the exposed flag, which DoInvestigate sets at the end of a run.
        investigate.Exposed = false;
    }

    public static int ResolvePrice()
    {
        return InvestigateController.INVESTIGATE_PRICE_GAME_VAR.Value;
    }

    public override void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel district)
    {
        base.SetDistrict(staffAction, district);

        InvestigateViewModel investigate = (InvestigateViewModel)staffAction;

        // The budget is the cached base price passed through the candidate's bonus pricing, and is
        // recomputed each time the district changes.
        int budget = CandidateBonusController.ResolveActionPrice(basePrice, investigate.Staff.ParentCandidate);
        investigate.Budget = budget;
    }

    public override void SetBudget(InvestigateViewModel investigate, int budget)
    {
        investigate.Budget = budget;
    }

    public override void DoInvestigate(InvestigateViewModel investigate)
    {
        investigate.Staff.ConsumeAction();

        CandidateViewModel candidate = investigate.Staff.ParentCandidate;

        // The staff action has already been consumed at this point; the assert then stops an
        // unaffordable budget before any funds are withdrawn.
        Assertion.Assert(candidate.CanAfford(investigate.Budget));
        candidate.Withdraw(investigate.Budget);

        investigate.District.AddAction(candidate.Identifier);

        // Logistics here is priced from the staff's current district through
        // ResolveInvestigateLogistics, not from the action's District.
        int spentLogistics = InvestigateController.ResolveInvestigateLogistics(investigate.Staff);
        this.candidateController.UseCommandPoints(candidate, spentLogistics);

        CandidateViewModel opponent = investigate.Staff.ParentCandidate.Opponent;
        ScandalViewModel opponentScandal = investigate.District.FindScandal(opponent.Identifier);
        int previousDisplayCount = opponentScandal.DisplayCount;

        // Hidden tokens are folded into UncheckedCount and zeroed; the assert requires
        // DisplayCount to be unaffected by this move.
        opponentScandal.UncheckedCount += opponentScandal.TokenCount;
        opponentScandal.TokenCount = 0;

        Assertion.Assert(previousDisplayCount == opponentScandal.DisplayCount);
        opponentScandal.Reopen();

        investigate.Exposed = true;

        AddGameEvent(investigate);
        // The notification runs after the counts are moved, so its Count parameter reports the
        // opponent's DisplayCount after exposure.
        ProcessOpponentActionNotification(investigate);
    }

    public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
    {
        return LogisticsUtils.ResolveLogistics(staff, district, "InvestigateLogistics");
    }

    public static int ResolveInvestigateLogistics(StaffViewModel staff)
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
        return InvestigateController.ResolveLogistics(staff, district);
    }

    private void AddGameEvent(InvestigateViewModel investigate)
    {
        // The event records ActionName, CandidateId, Budget and the current day before going to
        // the tracker.
        GameTrackerViewModel gameTracker = this.Container.Resolve<GameTrackerViewModel>("GameTracker");
        GameEventViewModel gameEvent = this.gameEventController.CreateGameEvent();

        PropertyViewModel nameProperty = this.propertyController.CreateProperty();
        nameProperty.Key = "ActionName";
        nameProperty.Value = InvestigateController.ACTION_NAME;
        gameEvent.Properties.Add(nameProperty);

        PropertyViewModel candidateProperty = this.propertyController.CreateProperty("CandidateId", investigate.Staff.ParentCandidate.Identifier);
        gameEvent.Add(candidateProperty);

        PropertyViewModel budgetProperty = this.propertyController.CreateProperty();
        budgetProperty.Key = "Budget";
        budgetProperty.Value = investigate.Budget.ToString();
        gameEvent.Properties.Add(budgetProperty);

        PropertyViewModel day = new PropertyViewModel();
        int dayNumber = QuerySystem.Query<int>("GetDayNumber");
        day.Key = "Day";
        day.Value = dayNumber.ToString();
        gameEvent.Properties.Add(day);

        this.gameTrackerController.AddGameEvent(gameTracker, gameEvent);
    }

    #region "Notification Center"

    private void ProcessOpponentActionNotification(InvestigateViewModel investigate)
    {
        ActionEntryViewModel actionEntry = this.notificationCenterController.ProcessOpponentActionNotification(investigate.District, investigate.Staff, InvestigateController.ACTION_NAME);
        if (actionEntry == null)
        {
            return;
        }

        // Adds three parameters: the translated "ScandalsInvestigated" text, the opponent's
        // scandal DisplayCount and the opponent's id.
        actionEntry.Parameters.Add(this.parameterController.CreateParameter("Text", LocalizationCenter.GetTranslation("ScandalsInvestigated")));

        CandidateViewModel challenger = investigate.Staff.ParentCandidate.Opponent;
        ScandalViewModel scandal = investigate.District.FindScandal(challenger.Identifier);
        actionEntry.Parameters.Add(this.parameterController.CreateParameter("Count", scandal.DisplayCount.ToString()));

        actionEntry.Parameters.Add(this.parameterController.CreateParameter("CandidateId", challenger.Identifier));
    }
    #endregion
}
