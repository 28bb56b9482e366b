/*
 * Applies changes to a candidate view model: starting defaults, clearing staff, command point
 * arithmetic, and copying issues and bonuses into new models held by the candidate. Command points
 * are spent through a staff member's CommandPrice, which is charged once and then set to zero.
 * Bonuses are skipped when their Id is already held, and each copied parameter is asserted to have
 * a non-empty key and value.
 */
using UnityEngine;
using System;

public class CandidateController : CandidateControllerBase
{
    [Inject]
    public ParameterController parameterController { get; set; }

    public override void InitializeCandidate(CandidateViewModel candidate)
    {
        // Starting defaults for a new candidate: multiplier 1, scandal threshold 2, setup stage 0.
        candidate.CorruptionMultiplier = 1;
        candidate.ScandalThreshold = 2;
        candidate.SetupStage = 0;
    }

    public override void Clear(CandidateViewModel candidate)
    {
        if (candidate != null)
        {
            while (candidate.StaffList.Count > 0)
            {
                candidate.StaffList.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Asserts the staff belongs to this candidate and that enough points remain, then subtracts
    /// the price and zeroes it, so a repeat call charges nothing. For example, 5 points and a price
    /// of 3 leave 2 points and a price of 0.
    /// </summary>
    public override void SpendCommandPoints(CandidateViewModel candidate, StaffViewModel staff)
    {
        base.SpendCommandPoints(candidate, staff);
        Assertion.Assert(staff.ParentCandidate == candidate);
        Assertion.Assert(candidate.CommandPoints >= staff.CommandPrice);
        UseCommandPoints(candidate, staff.CommandPrice);
        staff.CommandPrice = 0;
    }

    /// <summary>
    /// Use and Add assert a non-negative amount. SetCommandPoints below assigns any value without a
    /// check.
    /// </summary>
    public override void UseCommandPoints(CandidateViewModel candidate, int amount)
    {
        Assertion.Assert(amount >= 0);
        candidate.CommandPoints -= amount;
    }

    public override void AddCommandPoints(CandidateViewModel candidate, int amount)
    {
        Assertion.Assert(amount >= 0);
        candidate.CommandPoints += amount;
    }

    public override void SetCommandPoints(CandidateViewModel candidate, int amount)
    {
        candidate.CommandPoints = amount;
    }

    public override void AddIssue(CandidateViewModel candidate, IssueViewModel issue)
    {
        IssueViewModel issueModel = IssueController.CreateIssue();
        issueModel.Name = issue.Name;
        issueModel.Value = issue.Value;
        candidate.Issues.Add(issueModel);
    }

    public override void AddBonus(CandidateViewModel candidate, CandidateBonusViewModel bonus)
    {
        if (candidate == null) return;
        // A bonus whose Id the candidate already holds is ignored, so adding the same bonus twice
        // keeps one copy.
        if (candidate.GetBonusById(bonus.Id) != null) return;
        CandidateBonusViewModel bonusModel = CandidateBonusController.CreateCandidateBonus();
        bonusModel.Id = bonus.Id;
        Assertion.AssertNotEmpty(bonusModel.Id);
        bonusModel.Data = bonus.Data;
        bonusModel.Type = bonus.Type;
        Assertion.AssertNotEmpty(bonusModel.Type);
        bonusModel.DisplayTextId = bonus.DisplayTextId;
        bonusModel.MatchId = bonus.MatchId;
        for (int paramCount = 0; paramCount < bonus.Parameters.Count; paramCount++)
        {
            ParameterViewModel parameter = bonus.Parameters[paramCount];
            ParameterViewModel pModel = parameterController.CreateParameter();
            pModel.Key = parameter.Key;
            Assertion.AssertNotEmpty(pModel.Key);
            pModel.Value = parameter.Value;
            Assertion.AssertNotEmpty(pModel.Value);
            bonusModel.Parameters.Add(pModel);
        }
        candidate.Bonuses.Add(bonusModel);
    }

    /// <summary>
    /// Divides the points by 30 as a float, so 45 points give 1.5 and 30 give 1.
    /// </summary>
    public static float CandidateCorruptionValue(int corruptionPoints)
    {
        return Mathf.Floor(corruptionPoints) / 30;
    }
}
