namespace Game
{
	/// <summary>
	/// Queued by Distract Voters: on election day, the given number of the district's undecided voters
	/// are kept away from the polls, so they aren't won by either candidate.
	/// </summary>
	public class DistractVotersAction : ElectionDayAction
	{
		private readonly DistrictViewModel district;
		private readonly int distractedVoters;

		public DistractVotersAction(DistrictViewModel district, int distractedVoters)
		{
			this.district = district;
			this.distractedVoters = distractedVoters;
		}

		public DistrictViewModel District
		{
			get { return district; }
		}

		public int DistractedVoters
		{
			get { return distractedVoters; }
		}
	}
}
