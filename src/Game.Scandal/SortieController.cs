/*
 * Runs the Campaign staff action on a SortieViewModel. SetConcern and SetBudget recompute a
 * min/max preview of reputation gain, but SetStaff and SetDistrict do not, so staff and district
 * must be set first. Budget buys undecided voters first at the per-voter price, capped at the
 * district's undecided count. Any leftover is spent at the decided-voter price, and the total is
 * scaled by the popularity patron and campaign bonuses. DoSortie charges the budget, spends
 * logistics, rolls the gain within the preview range and adds it to the candidate's district
 * reputation.
 */
using UnityEngine;
using Game;
using Common.Query;

public class SortieController : SortieControllerBase
{
	public const int MAX_BUDGET = 20000;
	private const string CAMPAIGN_MULTIPLIER = "CampaignMultiplier";
	private const float BASE_MULTIPLIER = 1.7f;
	private const string ACTION_NAME = "Campaign";

	[Inject]
	public ScandalController scandalController { get; set; }

	[Inject]
	public DistrictController districtController { get; set; }

	[Inject]
	public NotificationCenterController notificationCenter { get; set; }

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

	/// <summary>
	/// int.MinValue means the value is not loaded. The getter reads the game variable while the
	/// cache is not positive and asserts the result is positive, so every instance shares one
	/// cached value.
	/// </summary>
	private static int campaignMultiplier = int.MinValue;
	public static int CampaignMultiplier { 
		get {
			if(campaignMultiplier <= 0) {
				campaignMultiplier = GameVariablesQuery.GetInt(CAMPAIGN_MULTIPLIER);
				Assertion.Assert(campaignMultiplier > 0);
			}

			return campaignMultiplier;
		}
	}

    override public void InitializeSortie(SortieViewModel sortie)
	{
	}

	override public void Clear(SortieViewModel sortie)
	{
		base.Clear(sortie);

        sortie.Staff = null;
        sortie.District = null;
		sortie.Concern = null;
	}

    override public void SetStaff(SortieViewModel sortie, StaffViewModel staff)
	{
		base.SetStaff(sortie, staff);
		sortie.Staff = staff;
	}

    override public void SetDistrict(SortieViewModel sortie, DistrictViewModel district)
	{
		base.SetDistrict(sortie, district);
		sortie.District = district;
	}

    override public void SetConcern(SortieViewModel sortie, string newConcern)
    {
		base.SetConcern(sortie, newConcern);

        // An unchanged concern returns early, so the preview is not recomputed.
        if (sortie.Concern != null && sortie.Concern.Equals(newConcern))
        {
            return;
        }

        sortie.Concern = newConcern;
		ComputeReputationGain(sortie);
	}

    override public void SetBudget(SortieViewModel sortie, int budget)
    {
		base.SetBudget(sortie, budget);

        // An unchanged budget returns early for the same reason.
        if (sortie.Budget == budget)
        {
            return;
        }
        sortie.Budget = budget;
		ComputeReputationGain(sortie);
	}

	public static int ResolveCampaignLogistics(StaffViewModel staff)
	{
		DistrictViewModel districtViewModel = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
		return ResolveLogistics(staff, districtViewModel);
	}

	public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
	{
		return LogisticsUtils.ResolveLogistics(staff, district, "CampaignLogistics");
	}

    private static int ResolveMultiplier(DistrictViewModel district, string concernName)
    {
        ConcernViewModel concern = district.FindConcern(concernName);
        Assertion.AssertNotNull(concern);

        return ResolveMultiplier(concern);
    }

	/// <summary>
	/// The multiplier is just the concern's level.
	/// </summary>
	public static int ResolveMultiplier(ConcernViewModel concern)
	{
		return concern.Level;
	}

	/// <summary>
	/// Leaves the previous Min/Max untouched until staff, district and a non-empty concern are all
	/// set. Min = floor(max * 0.8 * opinion / 6). For example, max 1000 with opinion 3 gives 400,
	/// and a negative opinion gives a negative value, clamped to 0.
	/// </summary>
	public static void ComputeReputationGain(SortieViewModel sortie)
	{
		if (sortie.Staff == null || sortie.District == null)
        {
            return;
        }

		if (string.IsNullOrEmpty(sortie.Concern))
		{
			return;
		}

		CandidateViewModel candidate = sortie.Staff.ParentCandidate;

		int maxRepChange = ComputeMaxReputationGain(sortie.Staff, sortie.District, sortie.Concern, sortie.Budget);
		int opinionValue = sortie.Staff.ParentCandidate.GetIssueValue(sortie.Concern);
		float sortieOpinionMultiplier = opinionValue / 6f;
		sortie.MinReputationChange = Mathf.FloorToInt(maxRepChange * (0.8f * sortieOpinionMultiplier));
        if (sortie.MinReputationChange < 0)
        {
            sortie.MinReputationChange = 0;
        }
		
		sortie.MaxReputationChange = maxRepChange;
        if (sortie.MaxReputationChange < 0)
        {
            sortie.MaxReputationChange = 0;
        }
	}

    /// <summary>
    /// Example: with a per-voter price of 130 and CampaignMultiplier 2, a budget of 6500 buys
    /// floor(6500/130*2)*10 = 1000. If only 600 voters are undecided, the count drops to 600 and
    /// usedBudget = floor(600*130/20) = 3900. The remaining 2600 then goes to decided voters. The
    /// *10 makes the base gain a multiple of 10.
    /// </summary>
    public static int ComputeMaxReputationGain(StaffViewModel staff, DistrictViewModel district, string concernName, int budget)
    {
		float voterPrice = ResolvePricePerVoter(district.CampaignPrice, district, staff.ParentCandidate, concernName);

		int undecidedVotersCampaignCount = Mathf.FloorToInt(budget / voterPrice * CampaignMultiplier) * 10;

		int decidedVotersRepGain = 0;

		int undecidedVotersCount = district.UndecidedVoterCount;
		// We can't campaign for more than the number of undecided voters in a district
		if (undecidedVotersCampaignCount > undecidedVotersCount)
		{
			undecidedVotersCampaignCount = undecidedVotersCount;
			int usedBudget = Mathf.FloorToInt(undecidedVotersCampaignCount * voterPrice / (CampaignMultiplier * 10));
			int remainingBudget = budget - usedBudget;
            Assertion.Assert(remainingBudget >= 0);
			if (remainingBudget > 0)
			{
				decidedVotersRepGain = ResolveReputationGain(staff.ParentCandidate, district, concernName, remainingBudget, district.DecidedCampaignPrice);
			}
		}

		// If all undecided district campaign, decidedVotersRepGain should be 0
		int repChange = undecidedVotersCampaignCount + decidedVotersRepGain;

		// The district must have a Popularity patron with a relationship entry for this candidate.
		PatronViewModel popularityPatron = district.FindPatronByType(PatronType.Popularity);
		RelationshipViewModel opponentRelationship = popularityPatron.FindRelationship(staff.ParentCandidate.Identifier);

        float patronReputationEffect = PatronViewModel.ResolveReputationEffect(opponentRelationship.Value);
		repChange += (int)(repChange * patronReputationEffect);

		// Bonus rates from the staff member and from its candidate are summed before scaling.
		float candidateBonusRate = CandidateBonusController.GetTotalBonusRate(staff.Bonuses, CandidateBonusType.CAMPAIGN_RESULT);
		candidateBonusRate += CandidateBonusController.GetTotalBonusRate(staff.ParentCandidate.Bonuses, CandidateBonusType.CAMPAIGN_RESULT);
		repChange += Mathf.FloorToInt(repChange * candidateBonusRate);

		if (repChange < 0)
		{
			repChange = 0;
		}
		
		return repChange;
	}
	
	/// <summary>
	/// Uses the same formula as the undecided count, but starts from a given base price, here the
	/// decided-voter price.
	/// </summary>
	private static int ResolveReputationGain(CandidateViewModel candidate, DistrictViewModel district, string concernName, int budget, int voterPrice)
    {
		float pricePerVoter = ResolvePricePerVoter(voterPrice, district, candidate, concernName);
		return Mathf.FloorToInt(budget / pricePerVoter * CampaignMultiplier) * 10;
	}
		
	private static float ResolvePricePerVoter(SortieViewModel sortie)
    {
        return ResolvePricePerVoter(sortie.District.CampaignPrice, sortie.District, sortie.Staff.ParentCandidate, sortie.Concern);
	}
    
    /// <summary>
    /// Price = basePrice * (multiplier - 0.2 per concern level), where the multiplier is 1.7, or 2
    /// when the candidate's opinion on the concern is 0. Example: base 100, opinion 0, level 3
    /// gives 100*(2-0.6) = 140.
    /// </summary>
    public static float ResolvePricePerVoter(int basePrice, DistrictViewModel district, CandidateViewModel candidate, string concernName)
    {
        float multiplier = BASE_MULTIPLIER;
		
		int opinionValue = candidate.GetIssueValue(concernName);
		if(opinionValue == 0) 
		{
			multiplier = 2f;
		}

		float voterPriceMultiplierReduction = ComputeVoterPriceMultiplierReduction(district, candidate, concernName);

		float multipliedPrice = basePrice * (multiplier - voterPriceMultiplierReduction);
        // At level 9 or more with 1.7, or 10 or more with 2, the price reaches zero or below. It
        // is then floored at 0.01 so the callers' division stays finite.
        if (Comparison.TolerantLesserThanOrEquals(multipliedPrice, 0f))
        {
            return 0.01f;
        }
		return multipliedPrice;
	}
    
    public static float ComputeVoterPriceMultiplierReduction(DistrictViewModel district, CandidateViewModel candidate, string concernName)
    {
        int squares = 0;
        ConcernViewModel concern = district.FindConcern(concernName);
        if (concern != null)
        {
            squares = concern.Level;
        }

		// The integer product is divided as float, so level 3 gives 6/10 = 0.6; a concern missing
		// from the district gives 0.
		return squares * 2 / 10f;
	}

	/// <summary>
	/// The roll uses the Min/Max stored by the last ComputeReputationGain, so the preview must
	/// match the current staff, district, concern and budget.
	/// </summary>
	override public void  DoSortie(SortieViewModel sortie)
	{
		sortie.Staff.ConsumeAction();

		CandidateViewModel candidate = sortie.Staff.ParentCandidate;
		candidate.Withdraw(sortie.Budget);

		candidateController.UseCommandPoints(candidate, ResolveCampaignLogistics(sortie.Staff));

		sortie.District.AddAction(candidate.Identifier);
		sortie.District.LastCampaignedCandidate = candidate.Identifier;

		ReputationViewModel reputation = sortie.District.FindReputation(candidate.Identifier);

		IRandomNumberGenerator rng = Container.Resolve<IRandomNumberGenerator>();

		sortie.ReputationChange = rng.Range(sortie.MinReputationChange, sortie.MaxReputationChange + 1);
		districtController.IncreaseReputation(sortie.District, candidate.Identifier, sortie.ReputationChange);

		AddGameEvent(sortie);
		reputationController.ProcessOpponentActionNotification(sortie.Staff, sortie.District, ACTION_NAME);
	}

	/// <summary>
	/// Records ActionName, CandidateId, Budget and Day on a tracker event, and tracks an
	/// achievement for candidates not controlled by the AI.
	/// </summary>
	private void AddGameEvent(SortieViewModel sortie)
	{
		GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");

		GameEventViewModel gameEvent = gameEventController.CreateGameEvent();

		PropertyViewModel actionNameProperty = propertyController.CreateProperty();
		actionNameProperty.Key = "ActionName";
        actionNameProperty.Value = ACTION_NAME;
		gameEvent.Properties.Add(actionNameProperty);

		PropertyViewModel actorProperty = propertyController.CreateProperty("CandidateId", sortie.Staff.ParentCandidate.Identifier);
		gameEvent.Add(actorProperty);

		PropertyViewModel budgetProperty = propertyController.CreateProperty();
		budgetProperty.Key = "Budget";
		budgetProperty.Value = sortie.Budget.ToString();
		gameEvent.Properties.Add(budgetProperty);

		PropertyViewModel dayProperty = new PropertyViewModel();
		int dayNumber = QuerySystem.Query<int>("GetDayNumber");
		dayProperty.Key = "Day";
		dayProperty.Value = dayNumber.ToString();
		gameEvent.Properties.Add(dayProperty);

		gameTrackerController.AddGameEvent(gameTracker, gameEvent);

		if(!sortie.Staff.ParentCandidate.IsAiControlled()) {
			TrackAchievement("Orator");
		}
	}

	/// <summary>
	/// The signal is shared, so parameters are cleared before adding the name and dispatching.
	/// </summary>
	private void TrackAchievement(string name)
	{
		Common.Signal.Signal trackAchievementsSignal = GameSignals.TRACK_ACHIEVEMENTS;
		trackAchievementsSignal.ClearParameters();
		trackAchievementsSignal.AddParameter("Name", name);
		trackAchievementsSignal.Dispatch();
	}
}
