/*
 * Runs the Rally action, which raises one concern in a district. SetConcern and SetBudget
 * recompute a MinEffect–MaxEffect range of concern gain on the CampaignViewModel. The range comes
 * from the budget, the candidate's issue value for the concern and rally bonuses on the staff and
 * the candidate. DoCampaign then charges money, one staff action and command points, rolls a
 * change inside that range and applies it to the district's concern. Last it records a game event
 * and an opponent notification. Staff, District, Concern and Budget must all be set before
 * DoCampaign, because it reads them and the precomputed range.
 */
using UnityEngine;

public class CampaignController : CampaignControllerBase {
  public const int MAX_BUDGET = 20000;
  private const int UNIT_MONEY = 1000;
  private const int BASE_COST = 1000;
  /// <summary>
  /// Scales the candidate's issue value into a discount on BASE_COST in RecomputeEffect.
  /// </summary>
  private const int COST_MULTIPLIER = 500;
  private const string ACTION_NAME = "Rally";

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

  public override void InitializeCampaign (CampaignViewModel campaign) {
    // A new campaign starts out as pro.
    campaign.Pro = true;
  }

  /// <summary>
  /// Resets only the outcome and the concern. Staff, District and Budget keep their values.
  /// </summary>
  public override void Clear(CampaignViewModel campaign) {
    campaign.Concern = null;
    campaign.Successful = false;
    campaign.ConcernChange = 0;
  }

  public override void SetStaff (CampaignViewModel campaign, StaffViewModel staff) {
    Assertion.AssertNotNull(staff);
    campaign.Staff = staff;
  }

  public override void SetDistrict(CampaignViewModel campaign, DistrictViewModel district) {
    Assertion.AssertNotNull(district);
    campaign.District = district;
  }

  /// <summary>
  /// RecomputeEffect reads Staff.ParentCandidate, so Staff must already be set when a concern is
  /// chosen.
  /// </summary>
  public override void SetConcern(CampaignViewModel campaign, string concern) {
    Assertion.AssertNotEmpty(concern);
    campaign.Concern = concern;
    RecomputeEffect(campaign);
  }

  public static int ResolveRallyLogistics(StaffViewModel staff) {
    // Logistics are resolved against the district the staff is in now, under the "RallyLogistics"
    // key.
    DistrictViewModel district = Game.CoreUtils.GetDistrictViewModel(staff.CurrentDistrict);
    Assertion.AssertNotEmpty(staff.CurrentDistrict);
    return ResolveLogistics(staff, district);
  }

  public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district) {
    return Game.LogisticsUtils.ResolveLogistics(staff, district, "RallyLogistics");
  }

  public override void SetBudget(CampaignViewModel campaign, int budget) {
    // An unchanged budget returns early, so no recompute happens.
    if (campaign.Budget == budget) {
      return;
    }
    campaign.Budget = budget;
    // Without staff or district the new budget is stored, but MaxEffect and MinEffect keep their
    // previous values until a later recompute.
    if (campaign.Staff == null || campaign.District == null) {
      return;
    }
    RecomputeEffect(campaign);
  }

  private static void RecomputeEffect (CampaignViewModel campaign) {
    int issueValue = campaign.Staff.ParentCandidate.GetIssueValue(campaign.Concern);
    // Each point of issue value lowers the cost per vote by 500/6. For example, issue value 3
    // gives 1000 - 0.5 * 500 = 750, issue value 6 gives 500, and issue value -6 gives 1500.
    float VOTE_COST_PER_BUDGET = (float)BASE_COST - (float)issueValue / 6f * COST_MULTIPLIER;
    // Concern-specific rally bonuses and non-concern rally bonuses from both the staff and the
    // candidate are summed into one rate.
    float bonusMultiplier = GetTotalRallyResultBonusMultiplier(campaign, campaign.Staff.Bonuses);
    bonusMultiplier += GetTotalRallyResultBonusMultiplier(campaign, campaign.Staff.ParentCandidate.Bonuses);
    bonusMultiplier += CandidateBonusController.GetTotalBonusRate(campaign.Staff.Bonuses, Game.CandidateBonusType.NON_CONCERN_RALLY_RESULT);
    bonusMultiplier += CandidateBonusController.GetTotalBonusRate(campaign.Staff.ParentCandidate.Bonuses, Game.CandidateBonusType.NON_CONCERN_RALLY_RESULT);
    // The result is floored. A budget of 6000 at a cost of 750 gives 8.
    int effect = Mathf.FloorToInt(campaign.Budget / VOTE_COST_PER_BUDGET);
    // The bonus is added on top, and the cast truncates it. With a rate of 0.25, 8 becomes 8 + 2 =
    // 10.
    effect += (int) (effect * bonusMultiplier);
    // A negative cost or a negative total rate could push the effect below zero, so it is clamped.
    if (effect < 0) {
      effect = 0;
    }
    campaign.MaxEffect = effect;
    // Integer division halves the maximum: 10 gives 5 and 9 gives 4.
    campaign.MinEffect = campaign.MaxEffect / 2;
  }

  /// <summary>
  /// Sums the BonusRate of each RALLY_RESULT bonus whose ConcernName equals the campaign's concern.
  /// A negative total becomes 0, so this part never lowers the effect.
  /// </summary>
  private static float GetTotalRallyResultBonusMultiplier(CampaignViewModel campaign, ModelCollection<CandidateBonusViewModel> bonuses) {
    Assertion.AssertNotEmpty(campaign.Concern);
    float total = 0.0f;
    for(int i = 0; i < bonuses.Count; i++){
      CandidateBonusViewModel candidateBonus = bonuses[i];
      if (candidateBonus.Type.Equals(Game.CandidateBonusType.RALLY_RESULT.Name)){
        string concernName = candidateBonus.GetParameter("ConcernName");
        if (campaign.Concern.Equals(concernName)){
          total += candidateBonus.GetParameterAsFloat("BonusRate");
        }
      }
    }
    if (total < 0) {
      total = 0;
    }
    return total;
  }

  public override void SetPro (CampaignViewModel campaign, bool pro) {
    campaign.Pro = pro;
  }

  public override void DoCampaign (CampaignViewModel campaign) {
    // Order matters: costs are paid first, then the roll is made, and only then is the concern
    // changed and reported.
    Assertion.AssertNotEmpty(campaign.Concern);
    CandidateViewModel candidate = campaign.Staff.ParentCandidate;
    campaign.Staff.ConsumeAction();
    candidate.Withdraw(campaign.Budget);
    campaign.District.AddAction(candidate.Identifier);
    campaign.District.LastCampaignedCandidate = candidate.Identifier;
    candidateController.UseCommandPoints(candidate, ResolveRallyLogistics(campaign.Staff));
    Game.IRandomNumberGenerator generator = Container.Resolve<Game.IRandomNumberGenerator>();
    ConcernViewModel concern = campaign.District.FindConcern(campaign.Concern);
    campaign.Successful = true;
    // MaxEffect + 1 is passed as the upper bound. With a generator whose upper bound is exclusive,
    // this makes MaxEffect itself a possible roll.
    campaign.ConcernChange = generator.Range(campaign.MinEffect, campaign.MaxEffect + 1);
    concern.Increase(campaign.ConcernChange);
    // The concern is set to null before its identifier is assigned. This way the value changes
    // even when the same concern is updated twice in a row.
    campaign.District.LastUpdatedConcern = null;
    campaign.District.LastUpdatedConcern = concern.Identifier;
    AddGameEvent(campaign);
    ProcessOpponentActionNotification(campaign);
  }

  private void AddGameEvent(CampaignViewModel campaign) {
    // The event carries ActionName, CandidateId, Budget and the current day number.
    GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");
    GameEventViewModel ev = gameEventController.CreateGameEvent();

    PropertyViewModel property1 = propertyController.CreateProperty();
    property1.Key = "ActionName";
    property1.Value = ACTION_NAME;
    ev.Properties.Add(property1);

    PropertyViewModel property2 = propertyController.CreateProperty("CandidateId", campaign.Staff.ParentCandidate.Identifier);
    ev.Add(property2);

    PropertyViewModel property3 = propertyController.CreateProperty();
    property3.Key = "Budget";
    property3.Value = campaign.Budget.ToString();
    ev.Properties.Add(property3);

    var day = new PropertyViewModel();
    int dayNumber = Common.Query.QuerySystem.Query<int>("GetDayNumber");
    day.Key = "Day";
    day.Value = dayNumber.ToString();
    ev.Properties.Add(day);

    gameTrackerController.AddGameEvent(gameTracker, ev);

    // Only human-controlled candidates earn the achievement.
    if (!campaign.Staff.ParentCandidate.IsAiControlled()) {
      TrackAchievement("Policy Wonk");
    }
  }

  /// <summary>
  /// The signal is a shared static instance. Clearing it first keeps parameters from an earlier
  /// dispatch out of this one.
  /// </summary>
  private static void TrackAchievement(string name) {
    var signal = Game.GameSignals.TRACK_ACHIEVEMENTS;
    signal.ClearParameters();
    signal.AddParameter("Name", name);
    signal.Dispatch();
  }

  private void ProcessOpponentActionNotification(CampaignViewModel campaign) {
    ActionEntryViewModel actionEntry = notificationCenterController.ProcessOpponentActionNotification(campaign.District, campaign.Staff, ACTION_NAME);
    // A null entry means there is nothing to enrich, so no parameters are added.
    if (actionEntry == null) {
      return;
    }
    actionEntry.Parameters.Add(parameterController.CreateParameter("ConcernName", campaign.Concern));
    // The concern is looked up again after DoCampaign raised it, so "Value" reports the value
    // after the change.
    ConcernViewModel concern = campaign.District.FindConcern(campaign.Concern);
    Assertion.AssertNotNull(concern);
    actionEntry.Parameters.Add(parameterController.CreateParameter("Value", concern.Value.ToString()));
    actionEntry.Parameters.Add(parameterController.CreateParameter("ConcernChange", campaign.ConcernChange.ToString()));
  }
}
