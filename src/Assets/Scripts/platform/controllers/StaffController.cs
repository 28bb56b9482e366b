/*
 * Moves staff between districts and fills a staff view model from static data. MoveInstantly only
 * sets the district. ChangeDistrict also consumes a move, while ChangeDistrictUsingAction spends
 * command points and an action and tracks an achievement for human-controlled candidates.
 */
using Game;

public class StaffController : StaffControllerBase
{
	[Inject]
	public CandidateController candidateController { get; set; }
	
	public override void InitializeStaff(StaffViewModel staff){}
	
	public override void ChangeDistrict(StaffViewModel staff, string newDistrict)
	{
		// Candidate command free move
		MoveInstantly(staff, newDistrict);
		staff.ConsumeMove();
	}
	
	public override void MoveInstantly(StaffViewModel staff, string newDistrict)
	{
		// Asserts that the district is not empty before assigning it.
		Assertion.AssertNotEmpty(newDistrict);
		staff.CurrentDistrict = newDistrict;
	}
	
	public override void ChangeDistrictUsingAction(StaffViewModel staff, string newDistrict)
	{
		// Command points and the action are spent before the district changes, so the extra move
		// cost is resolved from the staff's state before moving.
		candidateController.UseCommandPoints(staff.ParentCandidate, MoveController.ResolveExtraMoveLogistics(staff));
		
		staff.ConsumeAction();
		
		MoveInstantly(staff, newDistrict);
		
		if (!staff.ParentCandidate.IsAiControlled()) {
			TrackAchievement("Hip Hopper");
		}
	}
	
	private void TrackAchievement(string name)
	{
		Game.GameSignals.TRACK_ACHIEVEMENTS.ClearParameters();
		Game.GameSignals.TRACK_ACHIEVEMENTS.AddParameter("Name", name);
		Game.GameSignals.TRACK_ACHIEVEMENTS.Dispatch();
	}
	
	/// <summary>
	/// Writes into existing bonus and parameter entries by index. staff.Bonuses and each bonus's
	/// Parameters must already hold at least as many entries as the data supplies. candidateIndex
	/// selects which avatar pair is used.
	/// </summary>
	public static void SetStaffData(StaffViewModel staff, StaffStaticData data, int candidateIndex = 0)
	{
		staff.AbilityDescription = data.AbilityDescription;
		staff.Salary = data.Salary;
		staff.Type = data.Type;
		staff.Name = CandidatesManagerController.RequestStaffName(data.Type);
		staff.MoveSoundSignal = data.MoveSoundSignal;
		staff.ResponseSoundSignal = data.ResponseSoundSignal;
		staff.Avatar = data.GetAvatarAt(candidateIndex);
		staff.CharacterAvatar = data.GetCharacterAvatarAt(candidateIndex);
		
		// Reset the staff bonuses
		for (int i = 0; i < data.BonusCount; i++)
		{
			CandidateBonusViewModel bonus = staff.Bonuses[i];
			CandidateBonusData bonusData = data.GetBonusAt(i);
			bonus.Id = bonusData.Id;
			bonus.Type = bonusData.Type;
			
			for(int j=0; j< bonusData.ParameterCount; j++) 
			{
				Game.ParameterData dataParam = bonusData.GetParameterAt(j);
				ParameterViewModel modelParam = bonus.Parameters[j];				
				modelParam.Key = dataParam.Key;
				modelParam.Value = dataParam.Value;
			}
			
			bonus.Data = bonusData;
		}
	}
}
