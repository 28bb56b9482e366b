/*
 * Carries out staff movement between districts. DoMove relocates the staff and raises the
 * candidate's visit count in the target district. DoExtraMove relocates through the action-using
 * change call and charges ExtraMoveLogistics command points instead. Both assert that the opponent
 * does not blockade the target, and both log a Move game event.
 */
using Game;
using Common;

using Common.Query;

public class MoveController : MoveControllerBase
{
    /// <summary>
    /// Public, so other code can match Move events by this ActionName.
    /// </summary>
    public const string ACTION_NAME = "Move";

    [Inject]
    public StaffController staffController { get; set; }

    [Inject]
    public GameTrackerController gameTrackerController { get; set; }

    [Inject]
    public GameEventController gameEventController { get; set; }

    [Inject]
    public PropertyController propertyController { get; set; }

    [Inject]
    public CandidateController candidateController { get; set; }

    public override void InitializeMove(MoveViewModel move)
    {
    }

    public static int ResolveExtraMoveLogistics(StaffViewModel staff)
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
        return MoveController.ResolveLogistics(staff, district);
    }

    public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district)
    {
        return LogisticsUtils.ResolveLogistics(staff, district, "ExtraMoveLogistics");
    }

    public override void DoMove(MoveViewModel move)
    {
        string opponentId = move.Staff.ParentCandidate.Opponent.Identifier;
        // The assert message names the staff and the target district so that a blocked move can be
        // traced.
        Assertion.Assert(!move.District.IsBlockadedBy(opponentId), "Move: " + move.Staff.Name + " to " + move.District.Name);

        this.staffController.ChangeDistrict(move.Staff, move.District.Identifier);

        VisitViewModel visitedDistrict = move.District.FindVisit(move.Staff.ParentCandidate.Identifier);
        // The visit count rises by one per ordinary move; DoExtraMove leaves it unchanged.
        visitedDistrict.Count = visitedDistrict.Count + 1;

        AddMoveEvent(move);
    }

    public override void DoExtraMove(MoveViewModel move)
    {
        string opponentId = move.Staff.ParentCandidate.Opponent.Identifier;
        Assertion.Assert(!move.District.IsBlockadedBy(opponentId), "Move: " + move.Staff.Name + " to " + move.District.Name);

        this.staffController.ChangeDistrictUsingAction(move.Staff, move.District.Identifier);
        // Command points are charged after the change call, and ResolveExtraMoveLogistics reads
        // the staff's CurrentDistrict as that call leaves it.
        candidateController.UseCommandPoints(move.Staff.ParentCandidate, ResolveExtraMoveLogistics(move.Staff));

        AddMoveEvent(move);
    }

    private void AddMoveEvent(MoveViewModel move)
    {
        // Move events record ActionName, CandidateId and Day, with no budget property.
        GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");
        GameEventViewModel gameEvent = this.gameEventController.CreateGameEvent();

        PropertyViewModel nameProperty = this.propertyController.CreateProperty();
        nameProperty.Key = "ActionName";
        nameProperty.Value = MoveController.ACTION_NAME;
        gameEvent.Properties.Add(nameProperty);

        PropertyViewModel candidateProperty = this.propertyController.CreateProperty("CandidateId", move.Staff.ParentCandidate.Identifier);
        gameEvent.Add(candidateProperty);

        PropertyViewModel day = new PropertyViewModel();
        int dayNumber = QuerySystem.Query<int>("GetDayNumber");
        day.Key = "Day";
        day.Value = dayNumber.ToString();
        gameEvent.Properties.Add(day);

        this.gameTrackerController.AddGameEvent(gameTracker, gameEvent);
    }

    private void TrackAchievement(string name)
    {
        // The signal is reached through a static field, so its parameters are cleared first and
        // only Name is sent.
        Common.Signal.Signal signal = GameSignals.TRACK_ACHIEVEMENTS;
        signal.ClearParameters();
        signal.AddParameter("Name", name);
        signal.Dispatch();
    }
}
