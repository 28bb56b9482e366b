/// <summary>
/// Base for lost-support-relationship-notification controllers, holding an [Inject]
/// LostSupportNotificationController, which holds one back to this controller type. CreateEmpty
/// returns the matching view model bound to this controller. Initialize and
/// CreateLostSupportRelationshipNotification both cast to
/// LostSupportRelationshipNotificationViewModel before use.
/// </summary>
public abstract class LostSupportRelationshipNotificationControllerBase : Controller {
    [InjectAttribute]
    public LostSupportNotificationController LostSupportNotificationController {
        get;
        set;
    }

    public abstract void InitializeLostSupportRelationshipNotification(LostSupportRelationshipNotificationViewModel lostSupportRelationshipNotification);

    public override ViewModel CreateEmpty() {
        return new LostSupportRelationshipNotificationViewModel(this, true);
    }

    public virtual LostSupportRelationshipNotificationViewModel CreateLostSupportRelationshipNotification() {
        return (LostSupportRelationshipNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeLostSupportRelationshipNotification((LostSupportRelationshipNotificationViewModel)viewModel);
    }
}
