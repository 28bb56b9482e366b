/*
 * Fills the staff slots of the candidate being set up. SetSelectedStaff copies the chosen staff's
 * display data into the slot at the given index. ChangeSelectedStaff does the same, then
 * overwrites salary, avatar and bonuses with static data looked up by staff type.
 * SetupCandidateStaff fills the slot that stands for the candidate from the candidate's own
 * character data.
 */
using Common;
using Common.Query;
using Common.Signal;
using UnityEngine;
using System;

public class StaffSelectionController : StaffSelectionControllerBase
{
    [Inject]
    public ParameterController parameterController {get; set;}

    public StaffSelectionController() {}

    public override void InitializeStaffSelection(StaffSelectionViewModel staffSelection)
    {
    }

    public override void SetSelectedStaff(StaffSelectionViewModel staffSelection, SelectedStaffData selectedData)
    {
        CandidateViewModel candidate = staffSelection.CandidatesManager.CandidateForSetup;
        // The index must lie within the candidate's StaffList, or the indexer throws.
        StaffViewModel staff = candidate.StaffList[selectedData.Index];

        staff.Type = selectedData.StaffType;
        staff.Name = selectedData.Name;
        staff.CharacterAvatar = selectedData.CharacterAvatar;
        staff.AbilityDescription = selectedData.AbilityDescription;
        staff.Salary = selectedData.Salary;
        staff.MoveSoundSignal = selectedData.MoveSoundSignal;
        Assertion.AssertNotEmpty(staff.MoveSoundSignal);
        staff.ResponseSoundSignal = selectedData.ResponseSoundSignal;
    }

    public override void ChangeSelectedStaff(StaffSelectionViewModel staffSelection, SelectedStaffData changeData)
    {
        SetSelectedStaff(staffSelection, changeData);
        IQueryRequest query = QuerySystem.Start("GetStaffStaticData");
        // Only non-candidate staff types go through the static data lookup; the candidate's own
        // slot is filled by SetupCandidateStaff.
        Assertion.Assert(changeData.StaffType != StaffType.Candidate);
        query.AddParameter("Id", changeData.StaffType.ToString());
        Game.StaffStaticData result = QuerySystem.Complete<Game.StaffStaticData>(query);
        
        CandidateViewModel candidate = staffSelection.CandidatesManager.CandidateForSetup;
        StaffViewModel staff = candidate.StaffList[changeData.Index];

        // Replaces the salary copied by SetSelectedStaff, so the static data value wins. The
        // avatar is chosen by the candidate's manager index.
        staff.Salary = result.Salary;
        staff.Avatar = result.GetAvatarAt(candidate.ManagerIndex);

        // Staff.Bonuses must already hold at least BonusCount entries. Each one is overwritten in
        // place and its parameter list is rebuilt from scratch; slots past BonusCount keep their
        // old values.
        for (int i = 0; i < result.BonusCount; i++)
        {
            Game.CandidateBonusData data  = result.GetBonusAt(i);
            CandidateBonusViewModel bonus =  staff.Bonuses[i];
            bonus.Id = data.Id;
            bonus.Type = data.Type;
            bonus.Data = data;
            bonus.Parameters.Clear();
            
            for (int j = 0; j < data.ParameterCount; j++)
            {
                ParameterViewModel parameter = parameterController.CreateParameter();

                parameter.Key = data.GetParameterAt(j).Key;
                parameter.Value = data.GetParameterAt(j).Value;

                bonus.Parameters.Add(parameter);
            }
        }
    }

    public override void SetupCandidateStaff(StaffSelectionViewModel staffSelection, CandidateViewModel candidate)
    {
        StaffViewModel candidateStaff = candidate.GetCandidateStaff();
        candidateStaff.Salary = 0;
        candidateStaff.Name = candidate.Name;
        candidateStaff.Avatar = candidate.CharacterData.CharacterAvatar;
        candidateStaff.CharacterAvatar = candidate.CharacterData.CharacterAvatar;
        candidateStaff.AbilityDescription = string.Empty;
    }
}
