namespace Game
{
	/// <summary>
	/// Values of the achievements' "display" column (AchievementViewModel.Display).
	/// </summary>
	public static class DisplayAchievement
	{
		public const int True = 1;
	}
}
