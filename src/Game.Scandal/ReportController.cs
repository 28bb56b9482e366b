/*
 * Runs the Report staff action, which lowers the opponent's reputation in a district. Choosing a
 * district stores a preview of the loss on the ReportViewModel. DoReport consumes the staff's
 * action and charges the fixed ReportPrice. It then spends logistics as command points, recomputes
 * the loss and applies it to the opponent. Last, it logs a tracker event and raises an
 * opponent-action notification. Apart from the shared price variable, all state lives on the view
 * model passed in.
 */
using Game;
using Common.Query;

public class ReportController : ReportControllerBase
{
	private const int REPORT_MULTIPLIER = 4000;
	private const float REPORT_DORMANT_PERCENTAGE = 0.1f;
	private const string ACTION_NAME = "Report";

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

	override public void  InitializeReport(ReportViewModel report)
	{
	}

    /// <summary>
    /// The cast assumes every view model cleared here is a ReportViewModel; any other type throws
    /// InvalidCastException.
    /// </summary>
    override public void Clear(StaffActionViewModel staffAction)
	{
	    base.Clear(staffAction);
        
		staffAction.District = null;
		staffAction.Staff = null;

		ReportViewModel report = (ReportViewModel)staffAction;
		report.ReputationChange = 0;
	}

    override public void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel district)
	{
		base.SetDistrict(staffAction, district);

	    ReportViewModel report = (ReportViewModel)staffAction;
		// Staff must already be set, because the effect is read from the staff's parent candidate
		// and its opponent.
		report.ReputationChange = ResolveReputationEffect(report.Staff, report.District);
	}

	public static int ResolveReportLogistics(StaffViewModel staff)
	{
		// Uses the district the staff currently stands in, not the one chosen on the action.
		DistrictViewModel districtViewModel = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
		return ResolveLogistics(staff, districtViewModel);
	}

	public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
	{
		return LogisticsUtils.ResolveLogistics(staff, district, "ReportLogistics");
	}

	public static int ResolvePrice()
	{
		int result = REPORT_PRICE.Value;
		return result;
	}

    /// <summary>
    /// Both scandal lookups must find an entry for the candidate and for its opponent. Example:
    /// with 3 opponent scandals displayed, the base is 4000*3 = 12000 when controlled, or
    /// (int)(12000*0.1) = 1200 otherwise. A bonus rate of 0.25 then adds 300, giving 1500.
    /// </summary>
    public static int ResolveReputationEffect(StaffViewModel staff, DistrictViewModel district)
	{
		ScandalViewModel scandal = district.FindScandal(staff.ParentCandidate.Identifier);
		// If it's a controlled scandal, use full value
		bool controlled = scandal.UncheckedCount > 0;

		int count = district.FindScandal(staff.ParentCandidate.Opponent.Identifier).DisplayCount;
		int reputationEffect = 0;
		if(controlled)
		{
			reputationEffect = REPORT_MULTIPLIER * count;
		}
		else
		{
			float dormantEffect = REPORT_MULTIPLIER * count * REPORT_DORMANT_PERCENTAGE;
			reputationEffect = (int)dormantEffect;
		}

		// Bonus scaling truncates toward zero, so small fractional bonuses can add nothing.
		float candidateBonusRate = CandidateBonusController.GetTotalBonusRate(staff.ParentCandidate.Bonuses, CandidateBonusType.INQUISITIVE_GLOBAL);
		float candidateBonus = reputationEffect * candidateBonusRate;
		reputationEffect += (int)candidateBonus;

		return reputationEffect;
	}
		
	/// <summary>
	/// Builds the cost label as the price followed by an inline quad tag of class funds for rich UI
	/// text.
	/// </summary>
	public static string ResolveCostText()
	{
		return ResolvePrice() + " <quad class=\"funds\">";
	}

    override public void DoReport(ReportViewModel report)
    {
		base.DoReport(report);

		report.Staff.ConsumeAction();

		CandidateViewModel candidate = report.Staff.ParentCandidate;
		// Stored on the report so that AddGameEvent records the amount charged.
		report.Budget = ResolvePrice();
		candidate.Withdraw(report.Budget);
        report.District.AddAction(candidate.Identifier);

		// Logistics are resolved from the staff's current district and charged as command points.
		candidateController.UseCommandPoints(candidate, ResolveReportLogistics(report.Staff));

		// Recomputed here instead of reusing the preview, so scandal counts at execution time
		// decide the loss.
		report.ReputationChange = ResolveReputationEffect(report.Staff, report.District);
		districtController.DecreaseReputation(report.District, candidate.Opponent.Identifier, report.ReputationChange);

		AddGameEvent(report);

		reputationController.ProcessOpponentActionNotification(report.Staff, report.District, ACTION_NAME);
    }

	/// <summary>
	/// Builds a tracker event with ActionName, CandidateId, Budget and Day properties. DoReport
	/// must set Budget first.
	/// </summary>
	private void AddGameEvent(ReportViewModel report)
	{
		GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");

		GameEventViewModel gameEvent = gameEventController.CreateGameEvent();

		PropertyViewModel actionNameProperty = propertyController.CreateProperty();
		actionNameProperty.Key = "ActionName";
		actionNameProperty.Value = ACTION_NAME;
		gameEvent.Properties.Add(actionNameProperty);

		PropertyViewModel actorProperty = propertyController.CreateProperty("CandidateId", report.Staff.ParentCandidate.Identifier);
		gameEvent.Add(actorProperty);

		PropertyViewModel budgetProperty = propertyController.CreateProperty();
		budgetProperty.Key = "Budget";
		budgetProperty.Value = report.Budget.ToString();
		gameEvent.Properties.Add(budgetProperty);

		PropertyViewModel dayProperty = new PropertyViewModel();
		int dayNumber = QuerySystem.Query<int>("GetDayNumber");
		dayProperty.Key = "Day";
		dayProperty.Value = dayNumber.ToString();
		gameEvent.Properties.Add(dayProperty);

		gameTrackerController.AddGameEvent(gameTracker, gameEvent);

		// The achievement is only tracked for candidates not controlled by the AI.
		if(!report.Staff.ParentCandidate.IsAiControlled()) {
			TrackAchievement("Correspondent");
		}
	}

	/// <summary>
	/// The signal object is shared, so old parameters are cleared before this call's name is added
	/// and dispatched.
	/// </summary>
	private void TrackAchievement(string name)
	{
		Common.Signal.Signal trackAchievementsSignal = GameSignals.TRACK_ACHIEVEMENTS;
		trackAchievementsSignal.ClearParameters();
		trackAchievementsSignal.AddParameter("Name", name);
		trackAchievementsSignal.Dispatch();
	}

	/// <summary>
	/// Static, so every ReportController reads the same ReportPrice game variable.
	/// </summary>
	private static readonly IntGameVariable REPORT_PRICE = new IntGameVariable("ReportPrice");
}
