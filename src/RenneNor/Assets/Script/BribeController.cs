/*
 * Runs the bribe action. Setters fill a BribeViewModel, and SetBudget turns the budget into a
 * success chance and a reputation range. DoBribe then spends the budget, rolls against the chance,
 * adds reputation and raises the district's bribe prices. Reputation is bought first from
 * undecided voters at BribePrice, then from decided voters at DecidedBribePrice, with staff and
 * candidate bonuses applied on top.
 */
using Game;
using Common.Query;
using System;
using UnityEngine;
using System.Linq;



public class BribeController : BribeControllerBase
{
	private const int MAX_BRIBE_BUDGET = 2000;
	/// <summary>
	/// The minimum reputation change is this fraction of the maximum, truncated.
	/// </summary>
	private const float MIN_REPUTATION_MULTIPLIER = 0.1f;
	private const string ACTION_NAME = "Bribe";

    #region Properties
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
    #endregion

	public override void InitializeBribe( BribeViewModel bribe )
	{

	}

	public override void Clear( BribeViewModel bribe )
	{
		base.Clear( bribe );

		bribe.Staff = null;
		bribe.District = null;
		bribe.Successful = false;
		bribe.Logistics = 4;
	}
	
	public override void SetDistrict( BribeViewModel bribe, DistrictViewModel district )
	{
		base.SetDistrict( bribe, district );
		bribe.District = district;
	}
	
	public override void SetStaff( BribeViewModel bribe, StaffViewModel staff )
	{
		base.SetStaff( bribe, staff );
		bribe.Staff = staff;
	}

	public override void SetBudget( BribeViewModel bribe, int budget )
	{
		base.SetBudget( bribe, budget );

		// An unchanged budget skips the recompute, so Chance and the reputation range are rebuilt
		// only when the value differs.
		if( bribe.Budget == budget)
			return ;

		bribe.Budget = budget;
		// Staff and district must be set before the budget, because the gain depends on both.
		Assertion.AssertNotNull( bribe.Staff );
		Assertion.AssertNotNull( bribe.District );
		RecomputeSuccessRate( bribe );
		ComputeReputationGain( bribe );
	}

	public static int ResolveBribeLogistics( StaffViewModel staff )
	{
		var district = CoreUtils.GetDistrictViewModel( staff.CurrentDistrict );
		return ResolveLogistics( staff, district );
	}

	public static int ResolveLogistics( StaffViewModel staff, DistrictViewModel district )
	{
		return LogisticsUtils.ResolveLogistics( staff, district, "BribeLogistics" );
	}

	private void RecomputeSuccessRate( BribeViewModel bribe )
	{
		// With Chance fixed at 100, any roll of at most 100 in DoBribe succeeds.
		bribe.Chance = 100;
	}

	public static void ComputeReputationGain( BribeViewModel bribe )
	{
		Assertion.Assert( bribe.District.BribePrice > 0 );
		int maxRepuationGain = ComputeMaxReputationGain( bribe.Staff, bribe.District, bribe.Budget );
		// For example, a maximum of 187 gives a minimum of 18.
		bribe.MinReputationChange = (int)( maxRepuationGain * MIN_REPUTATION_MULTIPLIER);
		bribe.MaxReputationChange = maxRepuationGain;
	}

	public static int ComputeMaxReputationGain( StaffViewModel staff, DistrictViewModel district, int budget )
	{
		int maxReputationGain = ResolveReputationGain( budget, district.BribePrice );
		
		int secondReputationGain = 0;
		var allVoters = district.UndecidedVoterCount;
		// When the budget buys more than the undecided voters, the gain is capped at that count
		// and the leftover money buys decided voters. With CampaignMultiplier 1, budget 1000,
		// BribePrice 50 and 150 undecided voters, the gain of 200 is capped to 150, which costs
		// 750. The 250 left, at DecidedBribePrice 100, gives 20, for a total of 170.
		if( maxReputationGain > allVoters )
		{
			maxReputationGain = allVoters;

			int actualExpense = ResolveBudget( maxReputationGain, district.BribePrice );
			int secondBudget = budget - actualExpense;
			Assertion.Assert( secondBudget >= 0 );

			if( secondBudget > 0 )
				secondReputationGain = ResolveReputationGain( secondBudget, district.DecidedBribePrice );
		}

		int totalGain = maxReputationGain + secondReputationGain;

		// Use staff candidate bonus
		var bonusMultipler = CandidateBonusController.GetTotalBonusRate( staff.Bonuses, CandidateBonusType.BRIBE_RESULT );
		bonusMultipler += CandidateBonusController.GetTotalBonusRate( staff.ParentCandidate.Bonuses, CandidateBonusType.BRIBE_RESULT );

		// Staff and candidate bonus rates are summed and applied once, so a rate of 0.1 turns 170
		// into 187. A negative result is floored at 0.
		totalGain += (int)( totalGain * bonusMultipler );
		if( totalGain < 0 )
			totalGain = 0;

		return totalGain;
	}

	public static int ComputeBudget( DistrictViewModel district, int targetGain )
	{
		// Reverses the gain computation, without bonuses. Gain up to the undecided count costs
		// BribePrice and the rest costs DecidedBribePrice, so a target of 170 with the numbers
		// above costs 750 + 200 = 950.
		var successGain = Mathf.Min( district.UndecidedVoterCount, targetGain );
		int failGain = 0;
		if( targetGain > successGain )
		{
			failGain = targetGain - successGain;
		}

		int failBudget = ResolveBudget( successGain, district.BribePrice );
		int successBudget = ResolveBudget( failGain, district.DecidedBribePrice );

		return failBudget + successBudget;
	}

	private static int ResolveReputationGain( int budget, int pricePerVoter )
	{
		// Gain comes in steps of 10 and is floored: budget 1000 at price 50 with multiplier 1
		// gives floor(20) * 10 = 200.
		return Mathf.FloorToInt( (float)budget / pricePerVoter * SortieController.CampaignMultiplier ) * 10;
	}

	private static int ResolveBudget( int targetGain, int pricePerVoter )
	{
		// Rounds the cost up: 150 gain at price 50 costs ceil(7500 / 10) = 750.
		return Mathf.CeilToInt( (float)( targetGain * pricePerVoter ) / ( 10 * SortieController.CampaignMultiplier ) );
	}

	private static float ResolvePricePerVoter( BribeViewModel bribe )
	{
		CandidateViewModel candidate = bribe.Staff.ParentCandidate;
		DistrictViewModel district = bribe.District;

		// When the district has no best concern for this candidate, a null concern name is passed
		// on.
		var bestConcern = CoreUtils.GetBestConcern( district, candidate );
		string bestConcernName = null;
		if( bestConcern != null )
		{
			bestConcernName = bestConcern.Name;
		}

		return SortieController.ResolvePricePerVoter( 
			district.BribePrice, 
			district,
			candidate,
			bestConcernName );
	}

	public override void DoBribe( BribeViewModel bribe )
	{
		// One action, the whole budget and the logistics cost are spent before the roll, so they
		// are paid even when it fails.
		bribe.Staff.ConsumeAction();
		CandidateViewModel candidate = bribe.Staff.ParentCandidate;
		candidate.Withdraw( bribe.Budget );
		candidateController.UseCommandPoints( candidate, ResolveBribeLogistics( bribe.Staff ) );
		bribe.District.AddAction( candidate.Identifier );
		
		var randNum = Container.Resolve<Game.IRandomNumberGenerator>();
		int randomCheck = randNum.Range( 1, 101 );
		// A failed roll gives 0 reputation; a success draws a value between MinReputationChange
		// and MaxReputationChange.
		if( randomCheck > bribe.Chance )
		{
			bribe.Successful = false;
			bribe.ReputationChange = 0;
		}
		else
		{
			bribe.Successful = true;
			bribe.ReputationChange = randNum.Range( bribe.MinReputationChange, bribe.MaxReputationChange );
		}

		// Also called on failure, with a change of 0.
		districtController.IncreaseReputation( bribe.District, candidate.Identifier, bribe.ReputationChange );
		
		ScandalViewModel scandal = bribe.District.FindScandal( candidate.Identifier );
		scandalController.CommitScandalWithChance( scandal );
		candidate.CommitCorruption();

		// Each bribe raises both per-voter prices by 5, so later bribes in this district buy less
		// reputation for the same budget.
		bribe.District.BribePrice += 5;
		bribe.District.DecidedBribePrice += 5;
		bribe.District.BribeCount += 1;
		
		AddGameEvent( bribe );
		reputationController.ProcessOpponentActionNotification( bribe.Staff, bribe.District, ACTION_NAME );
	}

	private void AddGameEvent( BribeViewModel bribe )
	{
		var gameTracker = Container.Resolve<GameTrackerViewModel>( "GameTracker", true );
		var gameEvent = gameEventController.CreateGameEvent();

		var prop1 = propertyController.CreateProperty();
		prop1.Key = "ActionName";
		prop1.Value = ACTION_NAME;
		gameEvent.Properties.Add( prop1 );

		PropertyViewModel prop2 = propertyController.CreateProperty( "CandidateId", bribe.Staff.ParentCandidate.Identifier );
		gameEvent.Add( prop2 );

		var prop3 = propertyController.CreateProperty();
		prop3.Key = "Budget";
		prop3.Value = bribe.Budget.ToString();
		gameEvent.Properties.Add( prop3 );

		var prop4 = new PropertyViewModel();
		var dayNumber = Common.Query.QuerySystem.Query<int>( "GetDayNumber" );
		prop4.Key = "Day";
		prop4.Value = dayNumber.ToString();
		gameEvent.Properties.Add( prop4 );

		gameTrackerController.AddGameEvent( gameTracker, gameEvent );

		// The achievement is tracked only for candidates that are not AI controlled.
		if( !bribe.Staff.ParentCandidate.IsAiControlled() )
		{
			TrackAchievement( "Kickback" );
		}

	}

	private void TrackAchievement( string name )
	{
		// The signal is fetched from GameSignals rather than created, so old parameters are
		// cleared first.
		var signal = Game.GameSignals.TRACK_ACHIEVEMENTS;
		signal.ClearParameters();
		signal.AddParameter( "Name", name );
		signal.Dispatch();
	}

}
