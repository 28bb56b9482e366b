/*
 * Runs the Threaten staff action on a TerrorizeViewModel, which sets the TerrorCount of another
 * candidate's staff member for 1 to 5 turns. ResolveBudget prices it as the TerrorizePrice game
 * variable plus 2000 per opposing staff member in the district, plus 5000 per turn. DoTerrorize
 * consumes the acting staff's action for that many turns and asserts the budget is affordable
 * before withdrawing it. It then spends logistics as command points, marks the target and rolls a
 * possible scandal against the acting candidate. Last, it records corruption, notifies and logs a
 * tracker event.
 */
using Game;
using UnityEngine;
using Common.Query;

public class TerrorizeController : TerrorizeControllerBase
{
	public const int MAX_TURNS = 5;
	private const int TURNS_MULTIPLIER = 5000;
	private const int PRICE_PER_STAFF = 2000;
	private const string ACTION_NAME = "Threaten";
	private const string TERRORIZE_PRICE_GAME_VAR_KEY = "TerrorizePrice";
	/// <summary>
	/// Per-instance cache of the price; a negative value means InitializeTerrorize has not loaded
	/// it yet.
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

    override public void  InitializeTerrorize(TerrorizeViewModel terrorize)
	{
		if(basePrice < 0)
		{
			basePrice = ResolvePrice();
		}
	}

    /// <summary>
    /// The cast assumes a TerrorizeViewModel. Resetting turns through SetNumberOfTurns keeps the
    /// base hook and the clamp applied.
    /// </summary>
    override public void Clear(StaffActionViewModel staffAction)
	{
		base.Clear(staffAction);

		TerrorizeViewModel terrorize = (TerrorizeViewModel)staffAction;
		terrorize.TargetStaff = null;
		terrorize.Logistics = 5;
		SetNumberOfTurns(terrorize, 1);
	}

    override public void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel district)
	{
        base.SetDistrict(staffAction, district);
	}

	override public void  SetBudget(TerrorizeViewModel terrorize, int budget)
	{
		terrorize.Budget = budget;
	}

	override public void  SetTargetStaff(TerrorizeViewModel terrorize, StaffViewModel staff)
	{
		terrorize.TargetStaff = staff;
	}

    override public void SetNumberOfTurns(TerrorizeViewModel terrorize, int numberOfTurns)
    {
        base.SetNumberOfTurns(terrorize, numberOfTurns);
        // Example: 0 becomes 1, and 7 becomes MAX_TURNS, which is 5.
        terrorize.NumberOfTurns = UnityEngine.Mathf.Clamp(numberOfTurns, 1, MAX_TURNS);
    }

	/// <summary>
	/// Staff and District must be set, and every opposing staff member needs a non-null
	/// CurrentDistrict. numberOfTurns is used as passed, not clamped. Example: 2 opposing staff and
	/// 3 turns give 4000 + TerrorizePrice + 15000.
	/// </summary>
	public static int ResolveBudget(TerrorizeViewModel terrorize, int numberOfTurns)
	{
		int staffInDistrictCount = 0;
		CandidateViewModel opponentCandidate = terrorize.Staff.ParentCandidate.Opponent;
		for (int i = 0; i < opponentCandidate.StaffList.Count; i++)
		{
			if(opponentCandidate.StaffList[i].CurrentDistrict.Equals(terrorize.District.Identifier))
			{
				staffInDistrictCount++;
			}
		}
		int staffInDistrictPrice = staffInDistrictCount * PRICE_PER_STAFF;
		int basePrice = ResolvePrice();
		int gameLastingPrice = numberOfTurns * TURNS_MULTIPLIER;
		int result = staffInDistrictPrice + basePrice + gameLastingPrice;
		return result;
	}

	public static int ResolveThreatenLogistics(StaffViewModel staff)
	{
		DistrictViewModel districtViewModel = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
		return ResolveLogistics(staff, districtViewModel);
	}

	public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
	{
		return LogisticsUtils.ResolveLogistics(staff, district, "ThreatenLogistics");
	}

	override public void  DoTerrorize(TerrorizeViewModel terrorize)
	{
		// Consumes the action for the chosen number of turns rather than once.
		terrorize.Staff.ConsumeAction(terrorize.NumberOfTurns);

		CandidateViewModel candidate = terrorize.Staff.ParentCandidate;
		Assertion.Assert(candidate.CanAfford(terrorize.Budget));
		candidate.Withdraw(terrorize.Budget);

        terrorize.District.AddAction(candidate.Identifier);

		candidateController.UseCommandPoints(candidate, ResolveThreatenLogistics(terrorize.Staff));

		// Asserts that the target belongs to a different candidate than the actor.
		Assertion.Assert(terrorize.TargetStaff.ParentCandidate != candidate);
		terrorize.TargetStaff.TerrorCount = terrorize.NumberOfTurns;

		// The scandal is the acting candidate's own scandal in the district, so threatening risks
		// the actor's reputation.
		ScandalViewModel scandal = terrorize.District.FindScandal(candidate.Identifier);
		
		scandalController.CommitScandalWithChance(scandal);

		candidate.CommitCorruption();

		ProcessOpponentActionNotification(terrorize);
		AddGameEvent(terrorize);
	}

	/// <summary>
	/// A null entry means nothing to fill. Otherwise the entry gets the target's id and the
	/// translated ThreatenedXDays text with the turn count formatted in.
	/// </summary>
	private void ProcessOpponentActionNotification(TerrorizeViewModel terrorize)
	{
		ActionEntryViewModel actionEntry = notificationCenterController.ProcessOpponentActionNotification(terrorize.District, terrorize.Staff, ACTION_NAME);

 		if (actionEntry == null) {
			return;
		}

		actionEntry.Parameters.Add(parameterController.CreateParameter("TargetStaff", terrorize.TargetStaff.Identifier));
 		string translation = LocalizationCenter.GetTranslation("ThreatenedXDays");
 		actionEntry.Parameters.Add(parameterController.CreateParameter("Text", string.Format(translation, terrorize.NumberOfTurns)));
	}

	/// <summary>
	/// Read from the game variables on every call, not from the cached basePrice.
	/// </summary>
	public static int ResolvePrice()
	{
		return GameVariablesQuery.GetInt(TERRORIZE_PRICE_GAME_VAR_KEY);
	}

	/// <summary>
	/// Records ActionName, CandidateId, Budget and Day on a tracker event, and tracks an
	/// achievement for candidates not controlled by the AI.
	/// </summary>
	private void AddGameEvent(TerrorizeViewModel terrorize)
	{
		GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");

		GameEventViewModel gameEvent = gameEventController.CreateGameEvent();

		PropertyViewModel actionNameProperty = propertyController.CreateProperty();
		actionNameProperty.Key = "ActionName";
		actionNameProperty.Value = ACTION_NAME;
		gameEvent.Properties.Add(actionNameProperty);

		PropertyViewModel actorProperty = propertyController.CreateProperty("CandidateId", terrorize.Staff.ParentCandidate.Identifier);
		gameEvent.Add(actorProperty);

		PropertyViewModel budgetProperty = propertyController.CreateProperty();
		budgetProperty.Key = "Budget";
		budgetProperty.Value = terrorize.Budget.ToString();
		gameEvent.Properties.Add(budgetProperty);

		PropertyViewModel dayProperty = new PropertyViewModel();
		int dayNumber = QuerySystem.Query<int>("GetDayNumber");
		dayProperty.Key = "Day";
		dayProperty.Value = dayNumber.ToString();
		gameEvent.Properties.Add(dayProperty);

		gameTrackerController.AddGameEvent(gameTracker, gameEvent);

		if(!terrorize.Staff.ParentCandidate.IsAiControlled()) {
			TrackAchievement("Thug Life");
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
