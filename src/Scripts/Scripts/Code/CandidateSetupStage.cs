namespace Game
{
	/// <summary>
	/// The setup step a candidate has reached (CandidateViewModel.SetupStage; 0 before the setup starts).
	/// </summary>
	public enum CandidateSetupStage
	{
		CandidateSelection = 1,
		MapAndStartingDistrictSelection = 2,
		PlatformSelection = 3,
		StaffSelection = 4
	}
}
