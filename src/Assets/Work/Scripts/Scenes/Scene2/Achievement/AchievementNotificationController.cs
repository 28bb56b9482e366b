/// <summary>
/// Adds no behaviour: the notification initialization hook is left empty.
/// </summary>
public class AchievementNotificationController : AchievementNotificationControllerBase
{
    public override void InitializeAchievementNotification(AchievementNotificationViewModel achievementNotification)
    {
    }
}
