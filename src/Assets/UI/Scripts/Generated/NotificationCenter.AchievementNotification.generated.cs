/// <summary>
/// Base for achievement-notification controllers, exposing a settable NotificationCenterController
/// marked [Inject]. Initialize casts its ViewModel to AchievementNotificationViewModel and forwards
/// it to the abstract initializer, so any other type throws InvalidCastException.
/// CreateAchievementNotification applies the same cast to Create's result.
/// </summary>
public abstract class AchievementNotificationControllerBase : Controller {
    [InjectAttribute]
    public NotificationCenterController NotificationCenterController {
        get;
        set;
    }

    public abstract void InitializeAchievementNotification(AchievementNotificationViewModel achievementNotification);

    public override ViewModel CreateEmpty() {
        return new AchievementNotificationViewModel(this, true);
    }

    public virtual AchievementNotificationViewModel CreateAchievementNotification() {
        return (AchievementNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeAchievementNotification((AchievementNotificationViewModel)viewModel);
    }
}
