/// <summary>
/// Base for enemy-action-notification controllers, exposing an injectable
/// NotificationCenterController. CreateEmpty returns an EnemyActionNotificationViewModel bound to
/// this controller. Initialize casts its argument to that type and delegates to
/// InitializeEnemyActionNotification, which each subclass must implement.
/// </summary>
public abstract class EnemyActionNotificationControllerBase : Controller {
    [InjectAttribute]
    public NotificationCenterController NotificationCenterController {
        get;
        set;
    }

    public abstract void InitializeEnemyActionNotification(EnemyActionNotificationViewModel enemyActionNotification);

    public override ViewModel CreateEmpty() {
        return new EnemyActionNotificationViewModel(this, true);
    }

    public virtual EnemyActionNotificationViewModel CreateEnemyActionNotification() {
        return (EnemyActionNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeEnemyActionNotification((EnemyActionNotificationViewModel)viewModel);
    }
}
