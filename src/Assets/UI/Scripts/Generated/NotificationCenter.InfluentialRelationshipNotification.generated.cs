/// <summary>
/// Base for influential-relationship-notification controllers, with a settable [Inject]
/// InfluentialNotificationController. CreateEmpty builds an
/// InfluentialRelationshipNotificationViewModel passing this controller and true. Initialize
/// narrows to that type and calls the abstract initializer, and
/// CreateInfluentialRelationshipNotification casts the inherited Create result.
/// </summary>
public abstract class InfluentialRelationshipNotificationControllerBase : Controller {
    [InjectAttribute]
    public InfluentialNotificationController InfluentialNotificationController {
        get;
        set;
    }

    public abstract void InitializeInfluentialRelationshipNotification(InfluentialRelationshipNotificationViewModel influentialRelationshipNotification);

    public override ViewModel CreateEmpty() {
        return new InfluentialRelationshipNotificationViewModel(this, true);
    }

    public virtual InfluentialRelationshipNotificationViewModel CreateInfluentialRelationshipNotification() {
        return (InfluentialRelationshipNotificationViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeInfluentialRelationshipNotification((InfluentialRelationshipNotificationViewModel)viewModel);
    }
}
