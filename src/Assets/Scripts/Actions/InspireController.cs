/*
 * Resolves and carries out the Inspire staff action. DoInspire charges the set budget and the
 * logistics cost of the action's district, and records the action on that district. It then grants
 * command points from a step table, indexed by the candidate's combined reputation in the target
 * district and its neighbors. ResolveTotalReputation feeds ResolveLogisticsEffect, which both
 * DoInspire and the opponent notification call, so the shown reward uses the same formula as the
 * granted one. Each run also logs a game event and, for a human-controlled candidate, signals the
 * "Evangelist" achievement.
 */
using Common;
using Common.Query;
using Game;

using UnityEngine;
using UnityEngine.UI;

public class InspireController : InspireControllerBase
{
    /// <summary>
    /// Game variable holding the Inspire price; Clear copies it into the budget, so a reset action
    /// starts at this value.
    /// </summary>
    public static readonly IntGameVariable INSPIRE_PRICE = new IntGameVariable("InspirePrice");
    /// <summary>
    /// Name used both for the opponent notification lookup and for the ActionName property of the
    /// logged game event.
    /// </summary>
    private const string ACTION_NAME = "Inspire";
    /// <summary>
    /// Ascending reputation thresholds read by ResolveLogisticsEffect; the first entry above the
    /// combined reputation picks the reward step.
    /// </summary>
    private static int[] logisticsTable = new int[] { 62074, 96329, 149480, 231982, 360000 };

    [Inject]
    public ScandalController scandalController { get; set; }

    [Inject]
    public DistrictController districtController { get; set; }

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

    public override void InitializeInspire(InspireViewModel inspire)
    {
    }

    public override void Clear(StaffActionViewModel staffAction)
    {
        base.Clear(staffAction);

        InspireViewModel inspire = (InspireViewModel)staffAction;
        // The budget is reset to the game-variable price, not to zero, so DoInspire withdraws that
        // amount unless it is changed after Clear.
        inspire.Budget = ResolvePrice();
    }

    public static int ResolvePrice()
    {
        return InspireController.INSPIRE_PRICE.Value;
    }

    #region "Logistics"
    public static int ResolveInspireLogistics(StaffViewModel staff)
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
        return InspireController.ResolveLogistics(staff, district);
    }

    public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
    {
        return LogisticsUtils.ResolveLogistics(staff, district, "InspireLogistics");
    }

    /// <summary>
    /// Converts from n combined reputation points to command point (1, 2, 3, ...)
    /// </summary>
    public static int ResolveLogisticsEffect(InspireViewModel inspire, CandidateViewModel candidate)
    {
        int combinedReputation = ResolveTotalReputation(inspire);

        int bonus = CandidateBonusController.GetTotalBonusAmount(candidate.Bonuses, CandidateBonusType.DEMAGOGUE);

        // Scans thresholds in order: a combined reputation of 100000 passes 62074 and 96329, then
        // is below 149480 at index 2, so the result is 3 plus the DEMAGOGUE bonus.
        for (int i = 0; i < logisticsTable.Length; ++i)
        {
            if (combinedReputation < logisticsTable[i])
            {
                return i + 1 + bonus;
            }
        }

        // Reputation at or above the last threshold falls through to the top step, table length
        // plus one, which is 6 before the bonus.
        return logisticsTable.Length + 1 + bonus;
    }
    #endregion

    public static int ResolveTotalReputation(InspireViewModel inspire)
    {
        // Sums the parent candidate's reputation in the action's district and in every listed
        // neighbor; a district with no neighbors returns only its own value.
        CandidateViewModel candidate = inspire.Staff.ParentCandidate;

        int localReputation = inspire.District.FindReputation(candidate.Identifier).Value;

        for (int i = 0; i < inspire.District.Neighbors.Count; ++i)
        {
            DistrictViewModel district = CoreUtils.GetDistrictViewModel(inspire.District.Neighbors[i]);

            int neighborLocalReputation = district.FindReputation(candidate.Identifier).Value;
            localReputation += neighborLocalReputation;
        }

        return localReputation;
    }

    public override void DoInspire(InspireViewModel inspire)
    {
        base.DoInspire(inspire);

        inspire.Staff.ConsumeAction();

        CandidateViewModel candidate = inspire.Staff.ParentCandidate;
        candidate.Withdraw(inspire.Budget);

        // Logistics is priced against the action's District, not the staff's current district that
        // ResolveInspireLogistics would use.
        int spentLogistics = InspireController.ResolveLogistics(inspire.Staff, inspire.District);
        this.candidateController.UseCommandPoints(candidate, spentLogistics);

        inspire.District.AddAction(candidate.Identifier);

        // The reward is computed after AddAction, from the reputations as they stand at this
        // point.
        int outcomeCommandPoints = InspireController.ResolveLogisticsEffect(inspire, candidate);
        this.candidateController.AddCommandPoints(candidate, outcomeCommandPoints);

        ProcessOpponentActionNotification(inspire);
        AddGameEvent(inspire);
    }

    private void ProcessOpponentActionNotification(InspireViewModel inspire)
    {
        ActionEntryViewModel actionEntry = this.notificationCenterController.ProcessOpponentActionNotification(inspire.District, inspire.Staff, ACTION_NAME);
        // A null entry means no notification is shown for this action, so no parameters are added.
        if (actionEntry == null)
        {
            return;
        }

        // Recomputes the same reward so the opponent sees a signed count such as "+3", followed by
        // the command-points icon markup.
        int outcomeCommandPoints = InspireController.ResolveLogisticsEffect(inspire, inspire.Staff.ParentCandidate);
        string logisticsText = TextUtils.AsSignedText(outcomeCommandPoints) + " <a name=\"CommandPoints\"><quad class=\"commandpoints\"></a>";

        actionEntry.Parameters.Add(this.parameterController.CreateParameter("Text", logisticsText));
    }

    private void AddGameEvent(InspireViewModel inspire)
    {
        // The event records ActionName, CandidateId, Budget and the current day from the query
        // system, then goes to the tracker.
        GameTrackerViewModel gameTracker = this.Container.Resolve<GameTrackerViewModel>("GameTracker");
        GameEventViewModel gameEvent = this.gameEventController.CreateGameEvent();

        PropertyViewModel nameProperty = this.propertyController.CreateProperty();
        nameProperty.Key = "ActionName";
        nameProperty.Value = InspireController.ACTION_NAME;
        gameEvent.Properties.Add(nameProperty);

        PropertyViewModel candidateProperty = this.propertyController.CreateProperty("CandidateId", inspire.Staff.ParentCandidate.Identifier);
        gameEvent.Add(candidateProperty);

        PropertyViewModel budgetProperty = this.propertyController.CreateProperty();
        budgetProperty.Key = "Budget";
        budgetProperty.Value = inspire.Budget.ToString();
        gameEvent.Properties.Add(budgetProperty);

        PropertyViewModel day = new PropertyViewModel();
        int dayNumber = QuerySystem.Query<int>("GetDayNumber");
        day.Key = "Day";
        day.Value = dayNumber.ToString();
        gameEvent.Properties.Add(day);

        this.gameTrackerController.AddGameEvent(gameTracker, gameEvent);

        // Only human-controlled candidates advance achievements.
        if (!inspire.Staff.ParentCandidate.IsAiControlled())
        {
            TrackAchievement("Evangelist");
        }
    }

    private void TrackAchievement(string name)
    {
        // The achievement signal is reached through a static field, so old parameters are cleared
        // before the name is set and dispatched.
        Common.Signal.Signal signal = GameSignals.TRACK_ACHIEVEMENTS;
        signal.ClearParameters();
        signal.AddParameter("Name", name);
        signal.Dispatch();
    }
}
