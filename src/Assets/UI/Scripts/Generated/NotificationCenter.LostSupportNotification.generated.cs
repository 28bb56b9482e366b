/// <summary>
/// Base for lost-support-notification controllers, exposing injectable NotificationCenterController
/// and LostSupportRelationshipNotificationController properties. The relationship controller base
/// refers back to this controller type. CreateEmpty builds a LostSupportNotificationViewModel.
/// Initialize casts to that type and forwards it to the abstract InitializeLostSupportNotification,
/// so a wrong view-model type throws InvalidCastException.
/// </summary>
public abstract class LostSupportNotificationControllerBase : Controller {
    [InjectAttribute]
    public NotificationCenterController NotificationCenterController {
        get;
        set;
    }
    [InjectAttribute]
    public LostSupportRelationshipNotificationController LostSupportRelationshipNotificationController {
        get;
        set;
    }

    public abstract void InitializeLostSupportNotification(LostSupportNotificationViewModel lostSupportNotification);

    public override ViewModel CreateEmpty() {
        return new LostSupportNotificationViewModel(this, true);
    }

    public virtual LostSupportNotificationViewModel CreateLostSupportNotification() {
        return (LostSupportNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeLostSupportNotification((LostSupportNotificationViewModel)viewModel);
    }
}
