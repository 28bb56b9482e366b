/*
 * Creates FundsDepletedNotificationViewModel objects and forwards initialization to the subclass,
 * which can post through the injected NotificationCenterController.
 */
using UnityEngine;

public abstract class FundsDepletedNotificationControllerBase : Controller
{
	public abstract void InitializeFundsDepletedNotification(FundsDepletedNotificationViewModel fundsDepletedNotification);

	[Inject]
	public NotificationCenterController NotificationCenterController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new FundsDepletedNotificationViewModel(this, true);
	}

	public virtual FundsDepletedNotificationViewModel CreateFundsDepletedNotification()
	{
		return (FundsDepletedNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Passing any other ViewModel subtype throws InvalidCastException here, before
		// InitializeFundsDepletedNotification runs.
		InitializeFundsDepletedNotification((FundsDepletedNotificationViewModel)viewModel);
	}
}
