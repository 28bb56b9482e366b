/*
 * Carries out the People Power staff action, which spends extra command points to raise the
 * candidate's reputation among a district's undecided voters. The chosen Logistics sets a cost,
 * which ResolveMaxReputationEffect scales against the default campaign price, the popularity
 * patron's relationship and community-leader bonuses. That maximum is capped by the undecided
 * count. ResolveReputationEffect then draws a random gain from a floor 1000 below the maximum up
 * to the maximum. DoPeoplePower charges the chosen plus base logistics, applies the gain and logs
 * the event.
 */
using System;

using Game;
using Common;
using UnityEngine;
using Common.Query;

public class PeoplePowerController : PeoplePowerControllerBase
{
    /// <summary>
    /// Rate that turns command points into a cost; one point is added to the chosen Logistics
    /// before conversion.
    /// </summary>
    private const int LOGISTICS_TO_COST_CONVERSION = 1800;
    private const int MULTIPLIER = 5;
    private const int MULTIPLIER2 = 10;
    /// <summary>
    /// Width of the random range below the maximum gain.
    /// </summary>
    private const int MINIMUM_REPUTATION = 1000;
    private const string ACTION_NAME = "PeoplePower";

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
    public ReputationController reputationController { get; set; }

    public override void InitializePeoplePower(PeoplePowerViewModel peoplePower)
    {
    }

    public override void Clear(StaffActionViewModel staffAction)
    {
        base.Clear(staffAction);

        PeoplePowerViewModel peoplePower = (PeoplePowerViewModel)staffAction;
        // Clearing drops the chosen extra logistics back to zero.
        peoplePower.Logistics = 0;
    }

    public static int ResolvePeoplePowerLogistics(StaffViewModel staff)
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
        return PeoplePowerController.ResolveLogistics(staff, district);
    }

    public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
    {
        return LogisticsUtils.ResolveLogistics(staff, district, "PeoplePowerLogistics");
    }

    public override void SetLogistics(PeoplePowerViewModel peoplePower, int logistics)
    {
        peoplePower.Logistics = logistics;
    }

    public static int ResolveReputationEffect(PeoplePowerViewModel peoplePower)
    {
        // No district, or no undecided voters, gives zero gain before any patron lookup.
        if (peoplePower.District == null)
        {
            return 0;
        }

        int numOfUndecided = peoplePower.District.UndecidedVoterCount;

        if (numOfUndecided <= 0)
        {
            return 0;
        }

        int maxReputationEffect = ResolveMaxReputationEffect(peoplePower);
        int minReputationEffect = ResolveMinReputationEffect(maxReputationEffect);

        // Unity's integer Random.Range excludes the upper bound, so the gain runs from min to max
        // minus one; with both at 0 it returns 0.
        return UnityEngine.Random.Range(minReputationEffect, maxReputationEffect);
    }

	public static int ResolveMaxReputationEffect(PeoplePowerViewModel peoplePower)
	{		
		Game.IntGameVariable actionCost = new Game.IntGameVariable("DefaultCampaignPrice");
		// Logistics 0 gives a cost of 1800; with a DefaultCampaignPrice of 1800 the ratio is 1,
		// and times 5 and 10 the base gain is 50.
		int cost = (peoplePower.Logistics + 1) * LOGISTICS_TO_COST_CONVERSION;

		if(peoplePower.District == null)
		{
			return 0;
		}

		PatronViewModel popularurityPatron = peoplePower.District.FindPatronByType(PatronType.Popularity);
		RelationshipViewModel popularityRelationship = popularurityPatron.FindRelationship(peoplePower.Staff.ParentCandidate.Identifier);

		float reputationMultiplier = PatronViewModel.ResolveReputationEffect(popularityRelationship.Value);
		float maxRepGain = (((float)cost) / ((float)actionCost.Value)) * (float)MULTIPLIER * (float)MULTIPLIER2;
		// The popularity patron's relationship becomes a multiplier applied on top, e.g. 0.2 on 50
		// adds 10 for 60.
		float bonus = maxRepGain * reputationMultiplier;
		int maxReputationEffect = (int)(maxRepGain + bonus);

        float communityLeaderRate = CandidateBonusController.GetTotalBonusRate(peoplePower.Staff.ParentCandidate.Bonuses, CandidateBonusType.COMMUNITY_LEADER);
        // The community-leader rate is a share of the truncated maximum, e.g. 0.1 of 60 adds 6 for
        // 66.
        float communityLeaderReputationBonus = maxReputationEffect * communityLeaderRate;

        // When the maximum before the community-leader bonus exceeds the undecided count, that
        // count is returned as is and the bonus is not added.
        if (maxReputationEffect >  peoplePower.District.UndecidedVoterCount)
        {
			return peoplePower.District.UndecidedVoterCount;
        }

		return maxReputationEffect + (int)communityLeaderReputationBonus;
	
	}
    

    public static int ResolveMinReputationEffect(int maxReputationEffect)
    {
        // A maximum of 66 gives -934, floored to 0; a maximum of 1500 gives 500.
        int newMinReputationEffect = maxReputationEffect - MINIMUM_REPUTATION;

        if (newMinReputationEffect < 0)
        {
            return 0;
        }

        return newMinReputationEffect;
    }

    public override void DoPeoplePower(PeoplePowerViewModel peoplePower)
    {
        base.DoPeoplePower(peoplePower);

        peoplePower.Staff.ConsumeAction();

        CandidateViewModel candidate = peoplePower.Staff.ParentCandidate;

        // Total cost is the chosen extra logistics plus the base PeoplePowerLogistics of the
        // staff's current district.
        int spentLogistics = peoplePower.Logistics + PeoplePowerController.ResolvePeoplePowerLogistics(peoplePower.Staff);
        this.candidateController.UseCommandPoints(candidate, spentLogistics);

        peoplePower.District.AddAction(candidate.Identifier);

        // The random gain is drawn here, so it can differ from any earlier preview.
        int reputationChange = PeoplePowerController.ResolveReputationEffect(peoplePower);
        this.districtController.IncreaseReputation(peoplePower.District, candidate.Identifier, reputationChange, false);

        AddGameEvent(peoplePower);
        // The opponent notification goes through the reputation controller rather than a local
        // helper.
        this.reputationController.ProcessOpponentActionNotification(peoplePower.Staff, peoplePower.District, PeoplePowerController.ACTION_NAME);
    }

    private void AddGameEvent(PeoplePowerViewModel peoplePower)
    {
        // The event records ActionName, CandidateId, Budget and the current day before going to
        // the tracker.
        GameTrackerViewModel gameTracker = this.Container.Resolve<GameTrackerViewModel>("GameTracker");
        GameEventViewModel gameEvent = this.gameEventController.CreateGameEvent();

        PropertyViewModel nameProperty = this.propertyController.CreateProperty();
        nameProperty.Key = "ActionName";
        nameProperty.Value = PeoplePowerController.ACTION_NAME;
        gameEvent.Properties.Add(nameProperty);

        PropertyViewModel candidateProperty = this.propertyController.CreateProperty("CandidateId", peoplePower.Staff.ParentCandidate.Identifier);
        gameEvent.Add(candidateProperty);

        PropertyViewModel budgetProperty = this.propertyController.CreateProperty();
        budgetProperty.Key = "Budget";
        budgetProperty.Value = peoplePower.Budget.ToString();
        gameEvent.Properties.Add(budgetProperty);

        PropertyViewModel day = new PropertyViewModel();
        int dayNumber = QuerySystem.Query<int>("GetDayNumber");
        day.Key = "Day";
        day.Value = dayNumber.ToString();
        gameEvent.Properties.Add(day);

        this.gameTrackerController.AddGameEvent(gameTracker, gameEvent);

        // Only human-controlled candidates advance the "Rabble Rouser" achievement.
        if (!peoplePower.Staff.ParentCandidate.IsAiControlled())
        {
            TrackAchievement("Rabble Rouser");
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
}
