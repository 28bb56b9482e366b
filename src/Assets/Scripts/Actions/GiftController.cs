/*
 * Runs the Gift action, in which a budget spent on the district patron of a chosen type raises
 * that patron's relationship with the candidate. ComputeRelationshipGain converts the budget into
 * RelationshipChange using a cost modifier picked by the current relationship, plus gift and
 * patron bonuses. SetBudget and SetPatronType recompute this value. DoGift charges money, one
 * action and command points, then applies the stored RelationshipChange through PatronController.
 * Last it records a game event, a possible achievement and an opponent notification.
 */
using UnityEngine;

public class GiftController : GiftControllerBase {
  public const int MAX_BUDGET = 20000;
  /// <summary>
  /// Indexed by relationship / 10, so the 11 entries cover relationships up to 109. A higher
  /// modifier yields a smaller gain.
  /// </summary>
  private static int[] GiftCostLevel = new int[] { 4, 3, 3, 2, 2, 1, 1, 1, 1, 1 , 1};
  private const float RELATIONSHIP_GAIN_DIVISOR = 1000.0f;
  private const string ACTION_NAME = "Gift";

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
  public FundsController fundsController { get; set; }
  [Inject]
  public PatronController patronController { get; set; }
  [Inject]
  public ParameterController parameterController { get; set; }

  #endregion

  /// <summary>
  /// A single parameter object is reused, and DoGift overwrites its fields on every call.
  /// </summary>
  private UpdateRelationshipParams updateRelationshipParams = new UpdateRelationshipParams();

  public override void InitializeGift (GiftViewModel gift) {
  }

  public override void Clear(StaffActionViewModel staffAction) {
    base.Clear(staffAction);
    // Clear also detaches Staff and District. It restores budget 100, chance 100, no change and
    // logistics 3.
    staffAction.Staff = null;    
    staffAction.District = null;
    GiftViewModel gift = (GiftViewModel)staffAction;
    gift.Budget = 100;
    gift.Chance = 100;
    gift.RelationshipChange = 0;
    gift.Logistics = 3;
  }

  public override void SetBudget(GiftViewModel gift, int budget) {
    base.SetBudget(gift, budget);
    if (gift.Budget != budget) {
      gift.Budget = budget;
    }
    // The budget is stored even without a staff or district, but the gain is computed only once
    // both are set.
    if (gift.Staff == null || gift.District == null) {
      return;
    }
    ComputeRelationshipGain(gift);
  }

  public override void SetPatronType(GiftViewModel gift, PatronType type) {
    // Recomputes at once, so Staff and District must already be set.
    gift.PatronType = type;
    ComputeRelationshipGain(gift);
  }

  public static int ResolveGiftLogistics(StaffViewModel staff) {
    DistrictViewModel district = Game.CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
    return ResolveLogistics(staff, district);
  }

  public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district) {
    return Game.LogisticsUtils.ResolveLogistics(staff, district, "GiftLogistics");
  }

  private static int GetGiftCostModifier(int relationship) {
    if (relationship <= 0) {
      // at negative relationship anyone who exists in the territory will be happy to get a gift
      return GiftCostLevel[0];
    }
    else {
      // For example, 25 gives index 2, a modifier of 3, and 55 gives a modifier of 1.
      return GiftCostLevel[relationship / 10];
    }
  }

  public static void ComputeRelationshipGain(GiftViewModel gift) {
    PatronViewModel patron = gift.District.FindPatronByType(gift.PatronType);
    int giftCostModifier = GetGiftCostModifier(patron.FindRelationship(gift.Staff.ParentCandidate.Identifier).Value);
    // Float division is used before flooring. A budget of 4000 at modifier 3 gives 4000 / 3000 *
    // 2.5 = 3.33, which floors to 3.
    int relationshipGain = Mathf.FloorToInt(gift.Budget / (RELATIONSHIP_GAIN_DIVISOR * giftCostModifier) * 2.5f);
    var candidate = gift.Staff.ParentCandidate;
    // bonus logic 
    float bonusMultiplier = CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, Game.CandidateBonusType.GIFT_RESULT);
    bonusMultiplier += CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, Game.CandidateBonusType.PATRON_GLOBAL);
    bonusMultiplier += CandidateBonusController.GetTotalBonusRate(gift.Staff.Bonuses, Game.CandidateBonusType.GIFT_RESULT);
    // Rates from candidate GIFT_RESULT, candidate PATRON_GLOBAL and staff GIFT_RESULT add up. A
    // total of 0.5 turns 3 into 3 + 1 = 4.
    relationshipGain += Mathf.FloorToInt(relationshipGain * bonusMultiplier);
    // A negative total rate can make the gain negative, so it is clamped at 0.
    if (relationshipGain < 0) {
      relationshipGain = 0;
    }
    gift.RelationshipChange = relationshipGain;
  }

  public override void DoGift (GiftViewModel gift) {
    CandidateViewModel candidate = gift.Staff.ParentCandidate;
    candidate.Withdraw(gift.Budget);
    gift.Staff.ConsumeAction();
    gift.District.AddAction(candidate.Identifier);
    candidateController.UseCommandPoints(candidate, ResolveGiftLogistics(gift.Staff));
    PatronViewModel patron = gift.District.FindPatronByType(gift.PatronType);
    updateRelationshipParams.CandidateId = candidate.Identifier;
    // The value applied is the one computed earlier, not recomputed here.
    updateRelationshipParams.ChangeValue = gift.RelationshipChange;
    updateRelationshipParams.IsSilent = false;
    patronController.UpdateRelationship(patron, updateRelationshipParams);
    AddGameEvent(gift);
    // Runs after UpdateRelationship, so "CurrentValue" in the notification is the relationship
    // after the gift.
    ProcessOpponentActionNotification(gift);
  }

  private void AddGameEvent(GiftViewModel gift) {
    GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");
    GameEventViewModel ev = gameEventController.CreateGameEvent();

    PropertyViewModel property1 = propertyController.CreateProperty();
    property1.Key = "ActionName";
    property1.Value = ACTION_NAME;
    ev.Properties.Add(property1);

    PropertyViewModel property2 = propertyController.CreateProperty("CandidateId", gift.Staff.ParentCandidate.Identifier);
    ev.Add(property2);

    PropertyViewModel property3 = propertyController.CreateProperty();
    property3.Key = "Budget";
    property3.Value = gift.Budget.ToString();
    ev.Properties.Add(property3);

    var day = new PropertyViewModel();
    int dayNumber = Common.Query.QuerySystem.Query<int>("GetDayNumber");
    day.Key = "Day";
    day.Value = dayNumber.ToString();
    ev.Properties.Add(day);

    gameTrackerController.AddGameEvent(gameTracker, ev);

    if (!gift.Staff.ParentCandidate.IsAiControlled()) {
      TrackAchievement("Patron Saint");
    }
  }

  private void TrackAchievement(string name) {
    var signal = Game.GameSignals.TRACK_ACHIEVEMENTS;
    signal.ClearParameters();
    signal.AddParameter("Name", name);
    signal.Dispatch();
  }

  private void ProcessOpponentActionNotification (GiftViewModel gift) {
    ActionEntryViewModel actionEntry = notificationCenterController.ProcessOpponentActionNotification(gift.District, gift.Staff, ACTION_NAME);
    if (actionEntry == null) {
      return;
    }
    actionEntry.Parameters.Add(parameterController.CreateParameter("PatronType", gift.PatronType.ToString()));
    PatronViewModel patron = gift.District.FindPatronByType(gift.PatronType);
    // The patron's avatar lets the notification show which patron received the gift.
    actionEntry.Parameters.Add(parameterController.CreateParameter("AvatarId", patron.AvatarId));
    RelationshipViewModel relationship = patron.FindRelationship(gift.Staff.ParentCandidate.Identifier);
    actionEntry.Parameters.Add(parameterController.CreateParameter("CurrentValue", relationship.Value.ToString()));
    actionEntry.Parameters.Add(parameterController.CreateParameter("RelationshipChange", gift.RelationshipChange.ToString()));
  }
}
