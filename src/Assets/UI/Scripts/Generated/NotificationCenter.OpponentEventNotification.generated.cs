/// <summary>
/// Base for opponent-event-notification controllers, exposing an injectable
/// NotificationCenterController. CreateEmpty returns an OpponentEventNotificationViewModel with the
/// flag true. Initialize casts to that type and delegates to the abstract
/// InitializeOpponentEventNotification, and CreateOpponentEventNotification casts Create's result
/// the same way.
/// </summary>
public abstract class OpponentEventNotificationControllerBase : Controller {
    [InjectAttribute]
    public NotificationCenterController NotificationCenterController {
        get;
        set;
    }

    public abstract void InitializeOpponentEventNotification(OpponentEventNotificationViewModel opponentEventNotification);

    public override ViewModel CreateEmpty() {
        return new OpponentEventNotificationViewModel(this, true);
    }

    public virtual OpponentEventNotificationViewModel CreateOpponentEventNotification() {
        return (OpponentEventNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeOpponentEventNotification((OpponentEventNotificationViewModel)viewModel);
    }
}
