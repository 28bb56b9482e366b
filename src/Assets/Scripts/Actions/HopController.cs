/// <summary>
/// Runs the Hop action: StaffController moves the staff into the chosen district as an action, and
/// the candidate's visit count there goes up by one. A game event with ActionName, CandidateId and
/// Day is then logged, and an opponent notification with an empty Text parameter follows.
/// </summary>
public class HopController : HopControllerBase {
  public const string ACTION_NAME = "Hop";

    #region dependency injection
  [Inject]
  public StaffController staffController { get; set; }
  [Inject]
  public GameEventController gameEventController { get; set; }
  [Inject]
  public PropertyController propertyController { get; set; }
  [Inject]
  public GameTrackerController gameTrackerController { get; set; }
  [Inject]
  public NotificationCenterController notificationCenterController { get; set; }
  [Inject]
  public ParameterController parameterController { get; set; }
  #endregion

  public override void InitializeHop (HopViewModel hop) {}

  public override void DoHop(HopViewModel hop) {
    Assertion.AssertNotNull(hop.District);
    // The move, and whatever it costs, is handled by StaffController, using the destination's
    // identifier.
    staffController.ChangeDistrictUsingAction(hop.Staff, hop.District.Identifier);
    VisitViewModel visit = hop.District.FindVisit(hop.Staff.ParentCandidate.Identifier);
    // Visits are counted per candidate in the destination district.
    visit.Count = visit.Count + 1;
    AddGameEvent(hop);
    ProcessOpponentActionNotification(hop);
  }

  private void AddGameEvent(HopViewModel hop) {
    GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");
    GameEventViewModel ev = gameEventController.CreateGameEvent();

    PropertyViewModel property1 = propertyController.CreateProperty();
    property1.Key = "ActionName";
    property1.Value = ACTION_NAME;
    ev.Properties.Add(property1);

    PropertyViewModel property2 = propertyController.CreateProperty("CandidateId", hop.Staff.ParentCandidate.Identifier);
    ev.Add(property2);

    // Unlike priced actions, the event has no Budget property.
    PropertyViewModel day = new PropertyViewModel();
    int dayNumber = Common.Query.QuerySystem.Query<int>("GetDayNumber");
    day.Key = "Day";
    day.Value = dayNumber.ToString();
    ev.Properties.Add(day);

    gameTrackerController.AddGameEvent(gameTracker, ev);
  }

  private void ProcessOpponentActionNotification(HopViewModel hop) {
    ActionEntryViewModel actionEntry = notificationCenterController.ProcessOpponentActionNotification(hop.District, hop.Staff, ACTION_NAME);
    if (actionEntry == null) {
      return;
    }
    // An empty Text parameter is still added to the entry.
    actionEntry.Parameters.Add(parameterController.CreateParameter("Text", string.Empty));
  }
}
