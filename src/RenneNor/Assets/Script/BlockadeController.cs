/*
 * Runs the blockade action for a staff member. Setters fill a BlockadeViewModel, then DoBlockade
 * spends the budget, actions and command points, blocks the district for the chosen turns, may
 * trigger a scandal and logs a game event. The base price comes from a turn formula and is cached
 * in basePrice. InitializeBlockade must therefore run before Clear or SetDistrict use it, and
 * SetStaff must come before SetDistrict.
 */
using System;
using Common.Query;
using Game;

public class BlockadeController : BlockadeControllerBase
{
	/// <summary>
	/// Upper bound for NumberOfTurns; the lower bound is 1.
	/// </summary>
	public const int MAX_TURNS = 5;
	public const string BLOCKADE_PRICE_GAME_VAR_KEY = "BlockadePrice";

	/// <summary>
	/// With the two constants below, this sets the price for n turns: INITIAL_VALUE *
	/// BUDGET_MULTIPLIER ^ (BUDGET_EXPONENT_MULTIPLIER * n).
	/// </summary>
	private const float INITIAL_VALUE = 5000f;
	private const float BUDGET_MULTIPLIER = 3f;
	private const float BUDGET_EXPONENT_MULTIPLIER = 0.25f;

	private const string ACTION_NAME = "Blockade";

	/// <summary>
	/// Int32.MinValue means the price is not resolved yet; InitializeBlockade replaces it once.
	/// </summary>
	int basePrice = Int32.MinValue;

	#region Properties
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
	public ActionEntryController actionEntryController { get; set; }

	[Inject]
	public ParameterController parameterController { get; set; }
	#endregion

	/// <summary>
	/// One-turn price: 5000 * 3^0.25 is about 6580.4, truncated to 6580.
	/// </summary>
	public static int ResolvePrice()
	{
		return ResolveBudget( 1 );
	}

	public override void InitializeBlockade( BlockadeViewModel blockade )
	{
		// Runs only while basePrice still holds the negative sentinel, so the price is computed
		// once per controller.
		if( basePrice < 0 )
		{
			basePrice = ResolvePrice();
			Assertion.Assert( basePrice > 0 );
		}
	}

	public override void Clear( BlockadeViewModel blockade )
	{
		// If InitializeBlockade has not run, Budget is set to the Int32.MinValue sentinel here.
		base.Clear( blockade );

		blockade.Budget = basePrice;
		SetNumberOfTurns( blockade, 1 );
		blockade.Staff = null;
		blockade.District = null;
		blockade.Logistics = 6;
	}

	public override void SetStaff( BlockadeViewModel blockade, StaffViewModel staff )
	{
		base.SetStaff( blockade, staff );
		blockade.Staff = staff;
	}

	public override void SetDistrict( BlockadeViewModel blockade, DistrictViewModel district )
	{
		base.SetDistrict( blockade, district );
		blockade.District = district;
		
		// Use staff candidate bonus
		var resolvedPrice = CandidateBonusController.ResolveActionPrice( basePrice, blockade.Staff.ParentCandidate );
		// The staff must already be set, because the price is read from its parent candidate. This
		// also overwrites any budget set earlier with the bonus-adjusted base price.
		blockade.Budget = resolvedPrice;
	}
	
	public override void SetBudget( BlockadeViewModel blockade, int budget )
	{
		base.SetBudget( blockade, budget );
		blockade.Budget = budget;
	}

	public override void SetNumberOfTurns( BlockadeViewModel blockade, int numberOfTurns )
	{
		base.SetNumberOfTurns( blockade, numberOfTurns );
		// Clamps to 1..MAX_TURNS, so 0 becomes 1 and 9 becomes 5. The base class receives the
		// unclamped value, and Budget is not recomputed.
		blockade.NumberOfTurns = UnityEngine.Mathf.Clamp( numberOfTurns, 1, MAX_TURNS );
	}

	public static int ResolveBlockadeLogistics( StaffViewModel staff )
	{
		var district = CoreUtils.GetDistrictViewModel( staff.CurrentDistrict );
		return ResolveLogistics( staff, district );
	}

	public static int ResolveLogistics( StaffViewModel staff, DistrictViewModel district )
	{
		return LogisticsUtils.ResolveLogistics( staff, district, "BlockadeLogistics" );
	}

	/// <summary>
	/// Reads the price from the BlockadePrice game variable, a separate source from the turn
	/// formula below.
	/// </summary>
	public static int ResolveBudget()
	{
		var blockadePrice = new IntGameVariable( BLOCKADE_PRICE_GAME_VAR_KEY );
		return blockadePrice.Value;
	}

	public static int ResolveBudget( int numberOfTurns )
	{
		// The exponent grows by 0.25 per turn, so 4 turns give 5000 * 3^1 = 15000 and 5 turns give
		// about 19741.
		var multiplierAtTurn = BUDGET_EXPONENT_MULTIPLIER * numberOfTurns;
		var multiplier = UnityEngine.Mathf.Pow( BUDGET_MULTIPLIER, multiplierAtTurn );
		var resolveBudget = INITIAL_VALUE * multiplier;
		return (int)resolveBudget;
	}

	public override void DoBlockade( BlockadeViewModel blockade )
	{
		base.DoBlockade( blockade );

		// Charges the whole budget, NumberOfTurns staff actions, and command points equal to the
		// logistics of the district the staff currently stands in.
		CandidateViewModel candidate = blockade.Staff.ParentCandidate;
		candidate.Withdraw( blockade.Budget );
		blockade.Staff.ConsumeAction( blockade.NumberOfTurns );
		blockade.District.AddAction( candidate.Identifier );
		candidateController.UseCommandPoints( candidate, ResolveBlockadeLogistics( blockade.Staff ) );

		blockade.District.MarkAsBlocked( candidate.Identifier, blockade.NumberOfTurns );

		// A scandal in this district may be committed by chance, and corruption is recorded on
		// every blockade.
		ScandalViewModel scandal = blockade.District.FindScandal( candidate.Identifier );
		scandalController.CommitScandalWithChance( scandal );
		candidate.CommitCorruption();

		AddGameEvent( blockade );
		ProcessOpponentActionNotification( blockade );
	}

	private void AddGameEvent( BlockadeViewModel blockade )
	{
		var gameTracker = Container.Resolve<GameTrackerViewModel>( "GameTracker", true );
		var gameEvent = gameEventController.CreateGameEvent();
		
		var prop1 = propertyController.CreateProperty();
		prop1.Key = "ActionName";
		prop1.Value = ACTION_NAME;
		gameEvent.Add( prop1 );

		PropertyViewModel prop2 = propertyController.CreateProperty( "CandidateId", blockade.Staff.ParentCandidate.Identifier );
		gameEvent.Add( prop2 );

		var prop3 = propertyController.CreateProperty();
		prop3.Key = "Budget";
		prop3.Value = blockade.Budget.ToString();
		gameEvent.Add( prop3 );

		var prop4 = new PropertyViewModel();
		var dayNumber = Common.Query.QuerySystem.Query<int>( "GetDayNumber" );
		prop4.Key = "Day";
		prop4.Value = dayNumber.ToString();
		gameEvent.Add( prop4 );

		gameTrackerController.AddGameEvent( gameTracker, gameEvent );

		// Achievements are tracked only for candidates that are not AI controlled.
		if( !blockade.Staff.ParentCandidate.IsAiControlled() )
		{
			TrackAchievement( "Build A Wall" );
		}
	}

	private void TrackAchievement( string name )
	{
		// The signal is fetched from GameSignals rather than created, so its old parameters are
		// cleared before the name is added.
		var signal = Game.GameSignals.TRACK_ACHIEVEMENTS;
		signal.ClearParameters();
		signal.AddParameter( "Name", name );
		signal.Dispatch();
	}

	private void ProcessOpponentActionNotification( BlockadeViewModel blockade )
	{
		ActionEntryViewModel entry = notificationCenterController.ProcessOpponentActionNotification( blockade.District, blockade.Staff, ACTION_NAME );
		// When no entry comes back, no status text is added.
		if( entry == null )
			return;

		var text = LocalizationCenter.GetTranslation( "BlockadedStatus" );
		entry.Parameters.Add( parameterController.CreateParameter( "Text", string.Format( text, blockade.NumberOfTurns ) ) );
	}
}
