/// <summary>
/// Creates and initializes action-notification view models: CreateEmpty builds a bare
/// ActionNotificationViewModel, CreateActionNotification casts the inherited Create result to that
/// type, and Initialize forwards to the abstract InitializeActionNotification that a subclass must
/// implement.
/// </summary>
public abstract class ActionNotificationControllerBase : Controller 
{
	public abstract void InitializeActionNotification(ActionNotificationViewModel actionNotification);

	public override ViewModel CreateEmpty() 
	{
		return new ActionNotificationViewModel(this, true);
	}
	
	public virtual ActionNotificationViewModel CreateActionNotification() 
	{
		return (ActionNotificationViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeActionNotification((ActionNotificationViewModel) viewModel);
	}

	[Inject] public NotificationCenterController NotificationCenterController { get; set; }
}
