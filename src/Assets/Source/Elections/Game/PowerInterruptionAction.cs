namespace Game
{
	/// <summary>
	/// Queued by Power Interruption: on election day, each candidate loses the given number of
	/// the district's supporters, who stay home.
	/// </summary>
	public class PowerInterruptionAction : ElectionDayAction
	{
		private readonly DistrictViewModel district;
		private readonly int candidate1Loss;
		private readonly int candidate2Loss;

		public PowerInterruptionAction(DistrictViewModel district, int candidate1Loss, int candidate2Loss)
		{
			this.district = district;
			this.candidate1Loss = candidate1Loss;
			this.candidate2Loss = candidate2Loss;
		}

		public DistrictViewModel District
		{
			get { return district; }
		}

		public int Candidate1Loss
		{
			get { return candidate1Loss; }
		}

		public int Candidate2Loss
		{
			get { return candidate2Loss; }
		}
	}
}
