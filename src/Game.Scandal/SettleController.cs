/*
 * Runs the Settle staff action, which pays a chosen budget to wipe the acting candidate's scandals
 * in the district. SetBudget stores the amount unchecked. DoSettle asserts it is affordable,
 * withdraws it and spends logistics as command points. It then records how many scandals were
 * displayed before zeroing the token and unchecked counts. Last, it logs a tracker event and fills
 * a notification entry with the settled count. CalculateSettlePrice gives a price that grows with
 * the square of the scandal count.
 */
using UnityEngine;
using Game;
using Common.Query;

public class SettleController : SettleControllerBase
{
	private const string ACTION_NAME = "Settle";
	private const string NOTIF_TEXT = "Cleared scandals!";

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

	override public void  InitializeSettle(SettleViewModel settle)
	{
	}

    /// <summary>
    /// The cast assumes a SettleViewModel; the fixed Logistics of 4 is display state only, since
    /// DoSettle charges ResolveSettleLogistics instead.
    /// </summary>
    override public void Clear(StaffActionViewModel staffAction)
	{
		base.Clear(staffAction);

		SettleViewModel settle = (SettleViewModel)staffAction;
		settle.Logistics = 4;
	}

	override public void  SetBudget(SettleViewModel settle, int budget)
	{
		settle.Budget = budget;
	}

	public static int ResolveSettleLogistics(StaffViewModel staff)
	{
		DistrictViewModel districtViewModel = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
		return ResolveLogistics(staff, districtViewModel);
	}

	public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
	{
		return LogisticsUtils.ResolveLogistics(staff, district, "SettleLogistics");
	}

	override public void  DoSettle(SettleViewModel settle)
	{
		settle.Staff.ConsumeAction();

		CandidateViewModel candidate = settle.Staff.ParentCandidate;
		// The assertion comes before Withdraw so that an unaffordable budget is caught before
		// funds change.
		Assertion.Assert(candidate.CanAfford(settle.Budget));

		candidate.Withdraw(settle.Budget);
		settle.District.AddAction(candidate.Identifier);

		candidateController.UseCommandPoints(candidate, ResolveSettleLogistics(settle.Staff));

		ScandalViewModel scandal = settle.District.FindScandal(candidate.Identifier);
		// Captured before the counts below are zeroed, so the notification can report how many
		// were cleared.
		settle.ScandalsSettled = scandal.DisplayCount;
		scandal.TokenCount = 0;
		scandal.UncheckedCount = 0;

		AddGameEvent(settle);
		ProcessOpponentActionNotification(settle);
	}

	/// <summary>
	/// Example: 2 scandals give (1.5)^2*3000 = 6750, 3 give (2.25)^2*3000 = 15187.5, floored to
	/// 15187, and 0 gives 0.
	/// </summary>
	public static int CalculateSettlePrice(int scandalCount)
	{
		float scandalMultiplier = scandalCount * 0.75f;
		return Mathf.FloorToInt(scandalMultiplier * scandalMultiplier * 3000f);
	}

	/// <summary>
	/// Records ActionName, CandidateId, Budget and Day on a tracker event, and tracks an
	/// achievement for candidates not controlled by the AI.
	/// </summary>
	private void AddGameEvent(SettleViewModel settle)
	{
		GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");

 		GameEventViewModel gameEvent = gameEventController.CreateGameEvent();

		PropertyViewModel actionNameProperty = propertyController.CreateProperty();
		actionNameProperty.Key = "ActionName";
 		actionNameProperty.Value = ACTION_NAME;
		gameEvent.Properties.Add(actionNameProperty);

		PropertyViewModel actorProperty = propertyController.CreateProperty("CandidateId", settle.Staff.ParentCandidate.Identifier);
 		gameEvent.Add(actorProperty);

		PropertyViewModel budgetProperty = propertyController.CreateProperty();
 		budgetProperty.Key = "Budget";
		budgetProperty.Value = settle.Budget.ToString();
 		gameEvent.Properties.Add(budgetProperty);

		PropertyViewModel dayProperty = new PropertyViewModel();
		int dayNumber = QuerySystem.Query<int>("GetDayNumber");
		dayProperty.Key = "Day";
		dayProperty.Value = dayNumber.ToString();
		gameEvent.Properties.Add(dayProperty);

		gameTrackerController.AddGameEvent(gameTracker, gameEvent);

		if(!settle.Staff.ParentCandidate.IsAiControlled()) {
			TrackAchievement("Lawyer Up");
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

	/// <summary>
	/// A null entry from the notification center means nothing to fill. Otherwise the entry gets
	/// the translated SettleStatus text, the settled count and the candidate id.
	/// </summary>
	private void ProcessOpponentActionNotification(SettleViewModel settle)
	{
		ActionEntryViewModel actionEntry = notificationCenterController.ProcessOpponentActionNotification(settle.District, settle.Staff, ACTION_NAME);

 		if (actionEntry == null) {
			return;
		}

		actionEntry.Parameters.Add(parameterController.CreateParameter("Text", LocalizationCenter.GetTranslation("SettleStatus")));
		actionEntry.Parameters.Add(parameterController.CreateParameter("Count", settle.ScandalsSettled.ToString()));
		actionEntry.Parameters.Add(parameterController.CreateParameter("CandidateId", settle.Staff.ParentCandidate.Identifier));
	}
}
