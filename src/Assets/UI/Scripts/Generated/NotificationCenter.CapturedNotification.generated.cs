/// <summary>
/// Base for captured-notification controllers, with injectable NotificationCenterController and
/// CapturedRelationshipNotificationController properties.
/// CapturedRelationshipNotificationControllerBase in turn points back at this controller's concrete
/// type. CreateEmpty makes a CapturedNotificationViewModel with the flag true, and Initialize casts
/// to that type before calling the abstract InitializeCapturedNotification.
/// </summary>
public abstract class CapturedNotificationControllerBase : Controller {
    [InjectAttribute]
    public NotificationCenterController NotificationCenterController {
        get;
        set;
    }
    [InjectAttribute]
    public CapturedRelationshipNotificationController CapturedRelationshipNotificationController {
        get;
        set;
    }

    public abstract void InitializeCapturedNotification(CapturedNotificationViewModel capturedNotification);

    public override ViewModel CreateEmpty() {
        return new CapturedNotificationViewModel(this, true);
    }

    public virtual CapturedNotificationViewModel CreateCapturedNotification() {
        return (CapturedNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeCapturedNotification((CapturedNotificationViewModel)viewModel);
    }
}
