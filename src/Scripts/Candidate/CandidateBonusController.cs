/*
 * Builds candidate bonus view models from bonus data, converts them back to data, and sums bonus
 * values by type for prices and rates. There are two creation paths. One goes through the
 * controller's CreateCandidateBonus and ParameterController.CreateParameter. The other builds the
 * view models with plain constructors. Both copy the same fields through Copy and add one
 * parameter model per data parameter. The summing helpers scan the whole collection and add the
 * BonusRate or Amount parameter of each bonus whose Type equals the requested type's name.
 */
using UnityEngine;
using System;
using Game;

public class CandidateBonusController : CandidateBonusControllerBase
{
    public override void InitializeCandidateBonus(CandidateBonusViewModel candidateBonus)
    {
    }

    /// <summary>
    /// Sums BonusRate over action cost modifier bonuses only; an empty collection or no match gives
    /// 0.
    /// </summary>
    public static float GetTotalActionCostModifier(ModelCollection<CandidateBonusViewModel> bonuses)
    {
        float totalModifier = 0;
        for (int count = 0; count < bonuses.Count; count++)
        {
            CandidateBonusViewModel bonus = bonuses[count];
            if (CandidateBonusType.ACTION_COST_MODIFIER.Name.Equals(bonus.Type))
            {
                totalModifier += bonus.GetParameterAsFloat("BonusRate");
            }
        }
        return totalModifier;
    }

    /// <summary>
    /// Applies the summed rate as a fraction of the base price, rounding down. With rates 0.25 and
    /// -0.5 the modifier is -0.25, so base 100 becomes 75. Base 10 gives floor(-2.5) = -3, so 7. A
    /// total at or below -1 gives a negative price, which is clamped to 0.
    /// </summary>
    public static int ResolveActionPrice(int basePrice, CandidateViewModel candidate)
    {
        int newPrice = basePrice;
        float modifier = GetTotalActionCostModifier(candidate.Bonuses);
        newPrice += Mathf.FloorToInt(newPrice * modifier);
        if (newPrice < 0) newPrice = 0;
        return newPrice;
    }

    public static float GetTotalBonusRate(ModelCollection<CandidateBonusViewModel> bonuses, CandidateBonusType bonusType)
    {
        float total = 0;
        for (int count = 0; count < bonuses.Count; count++)
        {
            CandidateBonusViewModel bonus = bonuses[count];
            if (bonusType.Name.Equals(bonus.Type))
            {
                total += bonus.GetParameterAsFloat("BonusRate");
            }
        }
        return total;
    }

    public static int GetTotalBonusAmount(ModelCollection<CandidateBonusViewModel> bonuses, CandidateBonusType bonusType)
    {
        int total = 0;
        for (int count = 0; count < bonuses.Count; count++)
        {
            CandidateBonusViewModel bonus = bonuses[count];
            if (bonusType.Name.Equals(bonus.Type))
            {
                total += bonus.GetParameterAsInt("Amount");
            }
        }
        return total;
    }

    /// <summary>
    /// Copies the scalar fields shared by both creation paths; parameters are added separately.
    /// </summary>
    private static void Copy(CandidateBonusViewModel bonusModel, CandidateBonusData bonusData)
    {
        bonusModel.Id = bonusData.Id;
        bonusModel.Data = bonusData;
        bonusModel.Type = bonusData.Type;
        bonusModel.DisplayTextId = bonusData.DisplayTextId;
        bonusModel.MatchId = bonusData.MatchId;
    }

    public CandidateBonusViewModel CreateCandidateBonus(CandidateBonusData bonusData)
    {
        CandidateBonusViewModel model = CreateCandidateBonus();
        Copy(model, bonusData);
        AddBonusParameters(bonusData, model);

        return model;
    }

    private void AddBonusParameters(CandidateBonusData bonusData, CandidateBonusViewModel bonusModel)
    {
        for (int count = 0; count < bonusData.ParameterCount; count++)
        {
            ParameterData parameter = bonusData.GetParameterAt(count);
            ParameterViewModel parameterModel = ParameterController.CreateParameter();
            parameterModel.Key = parameter.Key;
            parameterModel.Value = parameter.Value;
            bonusModel.Parameters.Add(parameterModel);
        }
    }

    /// <summary>
    /// Builds the model with constructors instead of the controller's factory, so no controller
    /// instance is needed.
    /// </summary>
    public static CandidateBonusViewModel CreateNonBindedCandidateBonus(CandidateBonusData bonusData)
    {
        CandidateBonusViewModel model = new CandidateBonusViewModel();
        Copy(model, bonusData);
        AddNonBindedBonusParameters(bonusData, model);
        return model;
    }

    private static void AddNonBindedBonusParameters(CandidateBonusData bonusData, CandidateBonusViewModel bonusModel)
    {
        for (int count = 0; count < bonusData.ParameterCount; count++)
        {
            ParameterData parameter = bonusData.GetParameterAt(count);
            ParameterViewModel parameterModel = new ParameterViewModel();
            parameterModel.Key = parameter.Key;
            parameterModel.Value = parameter.Value;
            bonusModel.Parameters.Add(parameterModel);
        }
    }

    /// <summary>
    /// Reverses creation: one ParameterData is made per parameter model, in collection order, along
    /// with id, type, display text and match id.
    /// </summary>
    public static CandidateBonusData CreateData(CandidateBonusViewModel model)
    {
        CandidateBonusData data = new CandidateBonusData(model.Id, model.Type);
        data.DisplayTextId = model.DisplayTextId;
        data.MatchId = model.MatchId;
        for (int count = 0; count < model.Parameters.Count; count++)
        {
            ParameterViewModel parameterModel = model.Parameters[count];
            ParameterData parameter = new ParameterData(parameterModel.Key, parameterModel.Value);
            data.AddParameter(parameter);
        }
        return data;
    }
}
