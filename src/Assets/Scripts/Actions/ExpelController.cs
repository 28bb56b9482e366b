/// <summary>
/// Runs the Expel action, which moves a target staff member out of the acting staff's district into
/// a random neighbouring district. InitializeExpel loads the base price from the "ExpelPrice" game
/// variable and caches it. SetDistrict turns that price into the budget through candidate bonuses,
/// so InitializeExpel must run first. DoExpel pays the budget, one action and command points,
/// relocates the target, and risks a scandal for the acting candidate. It also counts corruption,
/// posts a notification and logs a game event.
/// </summary>
public class ExpelController : ExpelControllerBase {
  private static readonly Game.IntGameVariable EXPEL_PRICE_GAME_VAR = new Game.IntGameVariable("ExpelPrice");
  private const string ACTION_NAME = "Expel";
  private const string NOTIF_TEXT = "Expelled {0}!";
  private static readonly Game.IntGameVariable expelLogistics = new Game.IntGameVariable("ExpelLogistics");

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
  public ParameterController parameterController { get; set; }
  #endregion

  /// <summary>
  /// The sentinel means the price is not loaded yet. InitializeExpel reloads it whenever the cached
  /// value is not positive.
  /// </summary>
  private int basePrice = int.MinValue;
  private Game.IRandomNumberGenerator randomGenerator;

  public static int ResolvePrice() {
    return EXPEL_PRICE_GAME_VAR.Value;
  }

  public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district) {
    return Game.LogisticsUtils.ResolveLogistics(staff, district, "ExpelLogistics");
  }

  public static int ResolveExpelLogistics(StaffViewModel staff) {
    DistrictViewModel district = Game.CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
    return ResolveLogistics(staff, district);
  }

  public override void InitializeExpel (ExpelViewModel expel) {
    if (basePrice <= 0) {
      basePrice = ResolvePrice();
      Assertion.Assert(basePrice > 0);
    }
  }

  public override void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel district) {
    base.SetDistrict(staffAction, district);
    // The staffAction passed in must be an ExpelViewModel, or the cast throws.
    ExpelViewModel expel = (ExpelViewModel)staffAction;
    // Compute Budget
    int price = CandidateBonusController.ResolveActionPrice(basePrice, expel.Staff.ParentCandidate);
    // The budget is fixed by the bonus-adjusted price rather than chosen.
    expel.Budget = price;
  }

  public override void SetTargetStaff(ExpelViewModel expel, StaffViewModel target) {
    expel.TargetStaff = target;
  }

  public override void DoExpel(ExpelViewModel expel) {
    expel.Staff.ConsumeAction();
    CandidateViewModel candidate = expel.Staff.ParentCandidate;
    Assertion.Assert(candidate.CanAfford(expel.Budget));
    candidate.Withdraw(expel.Budget);
    expel.District.AddAction(candidate.Identifier);
    candidateController.UseCommandPoints(candidate, ResolveExpelLogistics(expel.Staff));
    // Picks an index into the district's neighbour list, and the target's CurrentDistrict becomes
    // that neighbour.
    int random = RandomGenerator.Range(0, expel.District.Neighbors.Count);
    expel.TargetStaff.CurrentDistrict = expel.District.Neighbors[random];

    // The acting candidate's own scandal in this district may be committed by chance.
    ScandalViewModel scandal = expel.District.FindScandal(candidate.Identifier);
    scandalController.CommitScandalWithChance(scandal);
    candidate.CommitCorruption();

    // The notification names the target by its staff Type.
    string notifText = string.Format(NOTIF_TEXT, expel.TargetStaff.Type.ToString());
    notificationCenterController.AddActionNotification(ACTION_NAME, expel.Staff, expel.District.Identifier, notifText, NotificationType.Action);
    AddGameEvent(expel);
    ProcessOpponentActionNotification(expel);
  }

  /// <summary>
  /// The generator is resolved from the container on first use and cached for later calls.
  /// </summary>
  private Game.IRandomNumberGenerator RandomGenerator {
    get {
      if (randomGenerator == null) {
        randomGenerator = Container.Resolve<Game.IRandomNumberGenerator>();
      }
      return randomGenerator;
    }
  }

  private void AddGameEvent(ExpelViewModel expel) {
    GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");
    GameEventViewModel ev = gameEventController.CreateGameEvent();

    PropertyViewModel property1 = propertyController.CreateProperty();
    property1.Key = "ActionName";
    property1.Value = ACTION_NAME;
    ev.Properties.Add(property1);

    PropertyViewModel property2 = propertyController.CreateProperty("CandidateId", expel.Staff.ParentCandidate.Identifier);
    ev.Add(property2);

    PropertyViewModel property3 = propertyController.CreateProperty();
    property3.Key = "Budget";
    property3.Value = expel.Budget.ToString();
    ev.Properties.Add(property3);

    var day = new PropertyViewModel();
    int dayNumber = Common.Query.QuerySystem.Query<int>("GetDayNumber");
    day.Key = "Day";
    day.Value = dayNumber.ToString();
    ev.Properties.Add(day);

    gameTrackerController.AddGameEvent(gameTracker, ev);
  }

  private void ProcessOpponentActionNotification(ExpelViewModel expel) {
    ActionEntryViewModel actionEntry = notificationCenterController.ProcessOpponentActionNotification(expel.District, expel.Staff, ACTION_NAME);
    if (actionEntry == null) {
      return;
    }
    actionEntry.Parameters.Add(parameterController.CreateParameter("TargetStaff", expel.TargetStaff.Identifier));
    // The Text parameter carries the localized "Expelled" string.
    actionEntry.Parameters.Add(parameterController.CreateParameter("Text", Game.LocalizationCenter.GetTranslation("Expelled")));
  }
}
