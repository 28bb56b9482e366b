/// <summary>
/// Runs the Fabricate action, which plants a scandal on the opponent in the district. The first
/// SetDistrict call loads the base price from the "FabricatePrice" game variable and caches it.
/// Every SetDistrict then stores the bonus-adjusted price as the budget. DoFabricate pays the
/// budget, one action and command points. It commits the opponent's scandal outright and commits
/// the acting candidate's scandal only by chance, then counts corruption. Last it logs a game
/// event, a possible achievement and an opponent notification.
/// </summary>
public class FabricateController : FabricateControllerBase {
  private const string FABRICATE_PRICE_GAME_VAR_KEY = "FabricatePrice";
  private const string ACTION_NAME = "Fabricate";
  private const string NOTIF_TEXT = "+1 Scandal";

  #region dependency injection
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
  /// The sentinel marks the price as unloaded. It is loaded once per controller instance, so a
  /// later change to the game variable is not picked up.
  /// </summary>
  private int basePrice = int.MinValue;

  public override void InitializeFabricate (FabricateViewModel fabricate) {}

  public override void Clear(StaffActionViewModel staffAction) {
    base.Clear(staffAction);
    FabricateViewModel fabricate = (FabricateViewModel)staffAction;
    // After the base reset, the logistics value is set to 5.
    fabricate.Logistics = 5;
  }

  public static int ResolveFabricatePrice() {
    return Game.GameVariablesQuery.GetInt(FABRICATE_PRICE_GAME_VAR_KEY);
  }

  public static int ResolveFabricateLogistics(StaffViewModel staff) {
    DistrictViewModel district = Game.CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
    return ResolveLogistics(staff, district);
  }

  public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district) {
    return Game.LogisticsUtils.ResolveLogistics(staff, district, "FabricateLogistics");
  }

  public override void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel district) {
    base.SetDistrict(staffAction, district);

    // The price is read only on the first SetDistrict call, and it must be positive.
    if (basePrice == int.MinValue) {
      basePrice = ResolveFabricatePrice();
      Assertion.Assert(basePrice > 0);
    }

    int price = CandidateBonusController.ResolveActionPrice(basePrice, staffAction.Staff.ParentCandidate);
    // Going through SetBudget keeps the override as the single place where the budget is written.
    SetBudget((FabricateViewModel)staffAction, price);
  }

  public override void SetBudget(FabricateViewModel fabricate, int budget) {
    fabricate.Budget = budget;
  }

  public override void DoFabricate(FabricateViewModel fabricate) {
    // Base logic runs before any cost is paid.
    base.DoFabricate(fabricate);
    fabricate.Staff.ConsumeAction();

    CandidateViewModel candidate = fabricate.Staff.ParentCandidate;
    Assertion.Assert(candidate.CanAfford(fabricate.Budget));
    candidate.Withdraw(fabricate.Budget);
    fabricate.District.AddAction(candidate.Identifier);
    candidateController.UseCommandPoints(candidate, ResolveFabricateLogistics(fabricate.Staff));
        
    // Add the scandal
    CandidateViewModel opponent = candidate.Opponent;
    ScandalViewModel opponentScandal = fabricate.District.FindScandal(opponent.Identifier);
    scandalController.CommitScandal(opponentScandal);
        
    // Increment scandal
    ScandalViewModel candidateScandal = fabricate.District.FindScandal(candidate.Identifier);
    scandalController.CommitScandalWithChance(candidateScandal);
    candidate.CommitCorruption();
    AddGameEvent(fabricate);
    ProcessOpponentActionNotification(fabricate);
  }

  private void AddGameEvent(FabricateViewModel fabricate) {
    GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");
    GameEventViewModel ev = gameEventController.CreateGameEvent();

    PropertyViewModel property1 = propertyController.CreateProperty();
    property1.Key = "ActionName";
    property1.Value = ACTION_NAME;
    ev.Properties.Add(property1);

    PropertyViewModel property2 = propertyController.CreateProperty("CandidateId", fabricate.Staff.ParentCandidate.Identifier);
    ev.Add(property2);

    PropertyViewModel property3 = propertyController.CreateProperty();
    property3.Key = "Budget";
    property3.Value = fabricate.Budget.ToString();
    ev.Properties.Add(property3);

    var day = new PropertyViewModel();
    int dayNumber = Common.Query.QuerySystem.Query<int>("GetDayNumber");
    day.Key = "Day";
    day.Value = dayNumber.ToString();
    ev.Properties.Add(day);

    gameTrackerController.AddGameEvent(gameTracker, ev);

    // Only human-controlled candidates earn the achievement.
    if (!fabricate.Staff.ParentCandidate.IsAiControlled()) {
      TrackAchievement("Spin Doctor");
    }
  }

  private void TrackAchievement(string name) {
    var signal = Game.GameSignals.TRACK_ACHIEVEMENTS;
    signal.ClearParameters();
    signal.AddParameter("Name", name);
    signal.Dispatch();
  }

  private void ProcessOpponentActionNotification(FabricateViewModel fabricate) {
    // The returned entry is not used, so no extra parameters are attached.
    notificationCenterController.ProcessOpponentActionNotification(fabricate.District, fabricate.Staff, ACTION_NAME);
  }
}
