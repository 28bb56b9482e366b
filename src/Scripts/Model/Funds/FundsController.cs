/*
 * Computes and refills a candidate's funds in a district. The limit scales with district
 * population and with the candidate's relationship to the district's Funds patron. It is then
 * adjusted by the available-funds bonuses of the current candidate. Refill recomputes that limit
 * before refilling the available funds, while Use and RefillBasedFromReputation pass straight to
 * the funds model.
 */
using UnityEngine;
using Common;

public class FundsController : FundsControllerBase
{
    private const float RAISE_FUNDS_MULTIPLIER = .5f;

    private const float RELATIONSHIP_MULTIPLIER = .01f;

    public override void InitializeFunds(FundsViewModel funds)
    {
    }

    public override FundsViewModel CreateFunds()
    {
        FundsViewModel funds = base.CreateFunds();
        return funds;
    }

    /// <summary>
    /// Bonuses come from the current candidate if one is set, otherwise from Candidate1, not from
    /// funds.CandidateId. Both bonus rates scale the base: a base of 100 with +0.25 and -0.5 gives
    /// floor(100 + 25 - 50) = 75.
    /// </summary>
    public static int ResolveLimit(FundsViewModel funds, DistrictViewModel district)
    {
        PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
        RelationshipViewModel relationship = patron.FindRelationship(funds.CandidateId);
        // Half the population times the patron modifier for this relationship value; for example,
        // population 1000 and a modifier of 0.2 give 100.
        float wealthyModifier = district.Population * (RAISE_FUNDS_MULTIPLIER * PatronViewModel.ResolveWealthyFundsModifier(
            relationship.Value));
        CandidateViewModel candidate = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate1;
        if (district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate != null)
        {
            candidate = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
        }
        float positiveModifier = CandidateBonusController.GetTotalBonusRate(candidate.Bonuses
            , Game.CandidateBonusType.AVAILABLE_FUNDS_POSITIVE);
        float negativeModifier = CandidateBonusController.GetTotalBonusRate(candidate.Bonuses
            , Game.CandidateBonusType.AVAILABLE_FUNDS_NEGATIVE);
        return Mathf.FloorToInt(wealthyModifier + positiveModifier * wealthyModifier + negativeModifier * wealthyModifier);
    }

    public override void RefillBasedFromReputation(FundsViewModel funds)
    {
        funds.RefillFundsBasedFromReputation();
    }

    public override void Refill(FundsViewModel funds)
    {
        DistrictViewModel district = funds.ParentDistrict;
        // The limit is recomputed first, so relationship and bonus changes since the last refill
        // apply before available funds are refilled.
        funds.Limit = ResolveLimit(funds, district);
        funds.RefillAvailableFunds();
    }

    public override void Use(FundsViewModel funds, int decreaseValue)
    {
        funds.UseAvailableFunds(decreaseValue);
    }
}
