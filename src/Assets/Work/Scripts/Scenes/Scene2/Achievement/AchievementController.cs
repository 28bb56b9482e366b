/// <summary>
/// Leaves initialization empty. UpdateAchievement copies the given name, description, display
/// value, maximum and API name onto an achievement view model, leaving its current value untouched.
/// </summary>
public class AchievementController : AchievementControllerBase
{
    public override void InitializeAchievement(AchievementViewModel achievement)
    {
    }

    public static void UpdateAchievement(AchievementViewModel achievement, string name,
        string description, int display, int maxValue, string apiName)
    {
        achievement.Name = name;
        achievement.Description = description;
        achievement.Display = display;
        achievement.MaxValue = maxValue;
        achievement.ApiName = apiName;
    }
}
