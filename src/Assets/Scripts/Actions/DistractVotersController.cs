/// <summary>
/// Prices the distract-voters action from its budget and the district's patron relationships.
/// DoDistractVoters charges money, one staff action and command points. Instead of changing voters
/// now, it queues a DistractVotersAction carrying the effect on the district for election day.
/// ResolvePercentageOfUndecided expresses the same effect as a ratio of the district's undecided
/// voters.
/// </summary>
public class DistractVotersController : DistractVotersControllerBase {
  private const int MULTIPLIER = 6;
  private const int MULTIPLIER_2 = 10;
  private const int VOTER_COST_VARIABLE = 150;

    #region dependency injection
  [Inject]
  public CandidateController candidateController { get; set; }
  #endregion

  public override void InitializeDistractVoters (DistractVotersViewModel distractVoters) {}

  public override void SetBudget(DistractVotersViewModel distractVoters, int budget) {
    // The base setter runs first. Staff and District are asserted only when the budget actually
    // changes.
    base.SetBudget(distractVoters, budget);
    if (distractVoters.Budget == budget) {
      return;
    }
    distractVoters.Budget = budget;
    Assertion.AssertNotNull(distractVoters.Staff);
    Assertion.AssertNotNull(distractVoters.District);
  }

  private static int ComputeVoterCost(DistrictViewModel district, string candidateId) {
    // The cost per voter falls as relationships rise. An average relationship of 50 gives 150 - 50
    // = 100.
    return VOTER_COST_VARIABLE - district.GetAveragePatronRelationship(candidateId);
  }

  public static int ResolveEffect(DistractVotersViewModel distractVoters) {
    int voterCost = ComputeVoterCost(distractVoters.District, distractVoters.Staff.ParentCandidate.Identifier);
    // Integer division happens before the 6 * 10 multiplier, so the remainder is dropped. A budget
    // of 1050 at cost 100 gives 10 * 60 = 600.
    return distractVoters.Budget / voterCost * MULTIPLIER * MULTIPLIER_2;
  }

  public static float ResolvePercentageOfUndecided(DistractVotersViewModel distractVoters) {
    DistrictViewModel district = distractVoters.District;
    int count = district.UndecidedVoterCount;
    // Zero or negative undecided counts return 0 and skip the division.
    if (count <= 0) {
      return 0.0f;
    }
    // The ratio is not clamped and may exceed 1.
    float ratio = (float)ResolveEffect(distractVoters) / count;
    return ratio;
  }

  public override void DoDistractVoters(DistractVotersViewModel distractVoters) {
    distractVoters.Staff.ConsumeAction();
    CandidateViewModel candidate = distractVoters.Staff.ParentCandidate;
    Assertion.Assert(candidate.CanAfford(distractVoters.Budget));
    candidate.Withdraw(distractVoters.Budget);
    int logistics = Game.LogisticsUtils.ResolveLogistics(distractVoters.Staff, distractVoters.District, "DistractVotersLogistics");
    candidateController.UseCommandPoints(candidate, logistics);
    int voterCost = 0;
    // Despite its name, voterCost holds the effect from ResolveEffect, which the queued action
    // carries.
    voterCost = ResolveEffect(distractVoters);
    Game.ElectionDayAction action = new Game.DistractVotersAction(distractVoters.District, voterCost);
    distractVoters.District.AddElectionDayAction(action);
  }
}
