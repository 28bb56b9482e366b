/*
 * Prepares a Power Interruption, whose effect is queued for election day. SetBudget turns the
 * budget into a saved percentage on a log scale. DoPowerInterruption pays budget and logistics,
 * then queues an election-day action. That action takes half the opponent's reputation and a share
 * of the candidate's own half, reduced by the saved percentage.
 */
using Game;
using Common;

using UnityEngine;

public class PowerInterruptionController : PowerInterruptionControllerBase
{
	/// <summary>
	/// Half of a district reputation is the most either side can lose.
	/// </summary>
	public const float MAXIMUM_LOSS = 0.5f;

	[Inject]
	public CandidateController candidateController { get; set; }

	public override void InitializePowerInterruption(PowerInterruptionViewModel powerInterruption)
	{
	}

	public override void SetBudget(PowerInterruptionViewModel powerInterruption, int budget)
	{
		// An unchanged budget skips recomputation; staff and district must both be set before a
		// new budget arrives.
		if (powerInterruption.Budget == budget)
		{
			return;
		}

		powerInterruption.Budget = budget;

		Assertion.AssertNotNull(powerInterruption.Staff);
		Assertion.AssertNotNull(powerInterruption.District);

		RecomputeSavedPercentage(powerInterruption);
	}

	private void RecomputeSavedPercentage(PowerInterruptionViewModel powerInterruption)
	{
		float x = UnityEngine.Mathf.Log(powerInterruption.Budget / 6000.0f);
		// 4·ln(budget/6000)/ln(1.25): 6000 gives 0, 7500 gives 4 and 9375 gives 8, so each 25%
		// rise adds 4 points; below 6000 the value is negative.
		powerInterruption.SavedPercentage = (4.0f * x) * ONE_OVER_LOG_125;
	}

	private static readonly float ONE_OVER_LOG_125 = 1.0f / UnityEngine.Mathf.Log(1.25f);

	public static int ComputeReputationLoss(float savePercentage, DistrictViewModel district, string candidateId)
	{
        // Negative percentages are clamped to 0, which means full loss.
        float newSavePercentage = UnityEngine.Mathf.Clamp(savePercentage, 0, float.MaxValue);

        float percentage = newSavePercentage / 100f;

        ReputationViewModel reputation = district.FindReputation(candidateId);
        int maxReputation = (int)(reputation.Value * PowerInterruptionController.MAXIMUM_LOSS);
        // Reputation 1000 gives a maximum of 500; saving 40 percent leaves a loss of 500 - 200 =
        // 300.
        int reputationLoss = maxReputation - (int)(maxReputation * percentage);

		return reputationLoss;
	}


	public override void DoPowerInterruption(PowerInterruptionViewModel powerInterruption)
	{
		powerInterruption.Staff.ConsumeAction();

		CandidateViewModel candidate = powerInterruption.Staff.ParentCandidate;

		Assertion.Assert(candidate.CanAfford(powerInterruption.Budget));
		candidate.Withdraw(powerInterruption.Budget);

        int logistics = LogisticsUtils.ResolveLogistics(powerInterruption.Staff, powerInterruption.District, "PowerInterruptionLogistics");
        this.candidateController.UseCommandPoints(candidate, logistics);

        // Losses are stored by ManagerIndex, so indexes must be 0 or 1; entries 0 and 1 are passed
        // to the election-day action in that order.
        int[] reputationPoints = new int[2];

        int reputationPoints_ = PowerInterruptionController.ComputeReputationLoss(powerInterruption.SavedPercentage, powerInterruption.District, candidate.Identifier);
        reputationPoints[candidate.ManagerIndex] = reputationPoints_;

        ReputationViewModel reputation = powerInterruption.District.FindReputation(candidate.Opponent.Identifier);
        int maxReputation = (int)(reputation.Value * PowerInterruptionController.MAXIMUM_LOSS);
        reputationPoints[candidate.Opponent.ManagerIndex] = maxReputation;

        ElectionDayAction action = new Game.PowerInterruptionAction(powerInterruption.District, reputationPoints[0], reputationPoints[1]);
		powerInterruption.District.AddElectionDayAction(action);
	}
}
