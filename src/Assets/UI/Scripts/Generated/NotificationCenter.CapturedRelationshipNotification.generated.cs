/// <summary>
/// Base for captured-relationship-notification controllers, holding an [Inject] reference to
/// CapturedNotificationController, which itself holds one back to this controller type. CreateEmpty
/// constructs the matching view model, and both Initialize and
/// CreateCapturedRelationshipNotification cast to CapturedRelationshipNotificationViewModel, so a
/// mismatched instance throws InvalidCastException.
/// </summary>
public abstract class CapturedRelationshipNotificationControllerBase : Controller {
    [InjectAttribute]
    public CapturedNotificationController CapturedNotificationController {
        get;
        set;
    }

    public abstract void InitializeCapturedRelationshipNotification(CapturedRelationshipNotificationViewModel capturedRelationshipNotification);

    public override ViewModel CreateEmpty() {
        return new CapturedRelationshipNotificationViewModel(this, true);
    }

    public virtual CapturedRelationshipNotificationViewModel CreateCapturedRelationshipNotification() {
        return (CapturedRelationshipNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeCapturedRelationshipNotification((CapturedRelationshipNotificationViewModel)viewModel);
    }
}
