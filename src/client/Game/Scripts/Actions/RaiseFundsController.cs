/*
 * Carries out the Raise Funds staff action, moving money from a district's fund pool into the
 * candidate's account. SetDistrict computes the expected amount for the assigned staff.
 * DoRaiseFunds deposits exactly that stored amount, so SetDistrict must run first or the deposit
 * is the zero set by Clear. The shared formula takes a fixed share of the district's fund limit,
 * raises it by bonus rates and caps it at what is still available. The pool is drawn down after
 * the deposit; an emptied pool raises a funds-depleted notice for human players, then the game
 * event and opponent notification follow.
 */
using Game;
using Common;
using UnityEngine;
using Common.Query;

public class RaiseFundsController : RaiseFundsControllerBase
{
    private const string ACTION_NAME = "RaiseFunds";
    private const float POPULATION_PERCENTAGE = 0.05f;
    private const float REPUTATION_PERCENTAGE = 0.10f;
    private const float RAISE_FUNDS_RATE = 5.0f;
    /// <summary>
    /// Share of the district's fund limit raised before bonuses.
    /// </summary>
    private const float RAISE_FUNDS_MULTIPLIER = 0.34f;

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
    public FundsDepletedNotificationController fundsDepletedController { get; set; }

    [Inject]
    public ActionEntryController actionEntryController { get; set; }

    [Inject]
    public ParameterController parameterController { get; set; }

    public override void InitializeRaiseFunds(RaiseFundsViewModel raiseFunds)
    {
    }

    public override void Clear(StaffActionViewModel staffAction)
    {
        base.Clear(staffAction);

        RaiseFundsViewModel raiseFunds = (RaiseFundsViewModel)staffAction;
        raiseFunds.ExpectedFundsRaised = 0;
        // Clear zeroes the expected funds and sets the Logistics field to 3.
        raiseFunds.Logistics = 3;
    }

    #region "Logistics"
    public static int ResolveRaiseFundsLogistics(StaffViewModel staff)
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
        return RaiseFundsController.ResolveLogistics(staff, district);
    }

    public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
    {
        return LogisticsUtils.ResolveLogistics(staff, district, "RaiseFundsLogistics");
    }
    #endregion

    public override void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel district)
    {
        base.SetDistrict(staffAction, district);

        string candidateId = staffAction.Staff.ParentCandidate.Identifier;

        RaiseFundsViewModel raiseFunds = (RaiseFundsViewModel)staffAction;

        FundsViewModel funds = district.FindFunds(candidateId);

        // The preview includes the staff's own bonuses, so it can exceed what
        // ComputeExpectedFunds(district, candidate) reports for the same district.
        raiseFunds.ExpectedFundsRaised = ComputeStaffExpectedFunds(district, staffAction.Staff);
    }

    private static int ComputeStaffExpectedFunds(DistrictViewModel district, StaffViewModel staff)
    {
        string candidateId = staff.ParentCandidate.Identifier;

        FundsViewModel funds = district.FindFunds(candidateId);
        ReputationViewModel reputation = district.FindReputation(candidateId);

        PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
        RelationshipViewModel relationship = patron.FindRelationship(candidateId);

        // Bonus rates add up: the candidate's district-result bonus, the candidate's global-result
        // bonus and this staff's own result bonus.
        float bonus = CandidateBonusController.GetTotalBonusRate(staff.ParentCandidate.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT);
        bonus += CandidateBonusController.GetTotalBonusRate(staff.ParentCandidate.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT_GLOBAL);
        bonus += CandidateBonusController.GetTotalBonusRate(staff.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT);

        return ComputeExpectedFunds(funds, reputation.Value, relationship.Value, bonus);
    }


    public static int ComputeExpectedFunds(DistrictViewModel district, CandidateViewModel candidate)
    {
        string candidateId = candidate.Identifier;

        FundsViewModel funds = district.FindFunds(candidate.Identifier);
        ReputationViewModel reputation = district.FindReputation(candidateId);

        PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
        RelationshipViewModel relationship = patron.FindRelationship(candidateId);

        // Only the candidate's two bonus rates are summed here; no staff bonus enters.
        float bonus = CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT);
        bonus += CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT_GLOBAL);

        return ComputeExpectedFunds(funds, reputation.Value, relationship.Value, bonus);
    }

    public static int ComputeExpectedFunds(FundsViewModel funds, int reputation, int relationshipValue, float bonus)
    {
        // A limit of 10000 gives 3400; a total bonus of 0.2 raises it to 4080, then it is floored
        // to an int.
        float fundsAmount = funds.Limit *  RAISE_FUNDS_MULTIPLIER;
        fundsAmount += fundsAmount * bonus;

        int expectedFundsRaised = UnityEngine.Mathf.FloorToInt(fundsAmount);

        // Capped at the pool's Available amount: with 3000 left the result is 3000, and with 0
        // left it is 0.
        if (expectedFundsRaised > funds.Available)
        {
            return funds.Available;
        }

        return expectedFundsRaised;
    }

    public static int ResolveFundsAvailable(DistrictViewModel district, CandidateViewModel candidate)
    {
        FundsViewModel funds = district.FindFunds(candidate.Identifier);
        return funds.Available;
    }

    public static int ResolveFundsLimit(DistrictViewModel district, CandidateViewModel candidate)
    {
        FundsViewModel funds = district.FindFunds(candidate.Identifier);
        return funds.Limit;
    }

    public override void DoRaiseFunds(RaiseFundsViewModel raiseFunds)
    {
        raiseFunds.Staff.ConsumeAction();
        // Command points are charged from the staff's current district, apart from the Logistics
        // field set by Clear.
        this.candidateController.UseCommandPoints(raiseFunds.Staff.ParentCandidate, RaiseFundsController.ResolveRaiseFundsLogistics(raiseFunds.Staff));

        CandidateViewModel candidate = raiseFunds.Staff.ParentCandidate;
        // Deposit and tracking use the amount stored by SetDistrict, not a fresh computation, so
        // district changes since then are not reflected.
        candidate.Deposit(raiseFunds.ExpectedFundsRaised);
        candidate.TrackFunds(raiseFunds.ExpectedFundsRaised);

        raiseFunds.District.AddAction(candidate.Identifier);

        // UseFunds draws the same amount from the district pool; the funds are re-read afterwards
        // to test for depletion.
        this.DistrictController.UseFunds(raiseFunds.District, candidate.Identifier, raiseFunds.ExpectedFundsRaised);

        FundsViewModel newFunds = raiseFunds.District.FindFunds(candidate.Identifier);
        // A depletion notice is raised only for human candidates, and only when the pool is at or
        // below zero.
        if (newFunds.Available <= 0 && !candidate.IsAiControlled())
        {
            FundsDepletedNotificationViewModel notification = this.fundsDepletedController.CreateFundsDepletedNotification();
            notification.CandidateId = candidate.Identifier;
            notification.DistrictId = raiseFunds.District.Identifier;
            this.notificationCenterController.AddFundDepletedNotification(notification);
        }

        AddGameEvent(raiseFunds);
        ProcessOpponentActionNotification(raiseFunds);
    }

    private void AddGameEvent(RaiseFundsViewModel raiseFunds)
    {
        // The event records ActionName, CandidateId and Day, with no budget property.
        GameTrackerViewModel gameTracker = this.Container.Resolve<GameTrackerViewModel>("GameTracker");
        GameEventViewModel gameEvent = this.gameEventController.CreateGameEvent();

        PropertyViewModel nameProperty = this.propertyController.CreateProperty();
        nameProperty.Key = "ActionName";
        nameProperty.Value = RaiseFundsController.ACTION_NAME;
        gameEvent.Properties.Add(nameProperty);

        PropertyViewModel candidateProperty = this.propertyController.CreateProperty("CandidateId", raiseFunds.Staff.ParentCandidate.Identifier);
        gameEvent.Add(candidateProperty);

        PropertyViewModel day = new PropertyViewModel();
        int dayNumber = QuerySystem.Query<int>("GetDayNumber");
        day.Key = "Day";
        day.Value = dayNumber.ToString();
        gameEvent.Properties.Add(day);

        this.gameTrackerController.AddGameEvent(gameTracker, gameEvent);

        // Only human-controlled candidates advance the "Money Maker" achievement.
        if (!raiseFunds.Staff.ParentCandidate.IsAiControlled())
        {
            TrackAchievement("Money Maker");
        }
    }

    private void TrackAchievement(string name)
    {
        // The signal is reached through a static field, so its parameters are cleared before the
        // name is added.
        Common.Signal.Signal signal = GameSignals.TRACK_ACHIEVEMENTS;
        signal.ClearParameters();
        signal.AddParameter("Name", name);
        signal.Dispatch();
    }

    private void ProcessOpponentActionNotification(RaiseFundsViewModel raiseFunds)
    {
        ActionEntryViewModel actionEntry = this.notificationCenterController.ProcessOpponentActionNotification(raiseFunds.District, raiseFunds.Staff, RaiseFundsController.ACTION_NAME);
        if (actionEntry == null)
        {
            return;
        }

        // The opponent's notification carries the raised amount as FundsRaised.
        actionEntry.Parameters.Add(this.parameterController.CreateParameter("FundsRaised", raiseFunds.ExpectedFundsRaised.ToString()));
    }
}
