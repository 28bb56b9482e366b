/*
 * Creates PopularNotificationViewModel objects and forwards initialization to
 * InitializePopularNotification, injecting NotificationCenterController and
 * PopularRelationshipNotificationController, which injects this controller's concrete subclass
 * back.
 */
using UnityEngine;

public abstract class PopularNotificationControllerBase : Controller
{
	public abstract void InitializePopularNotification(PopularNotificationViewModel popularNotification);

	[Inject]
	public NotificationCenterController NotificationCenterController { get; set; }

	[Inject]
	public PopularRelationshipNotificationController PopularRelationshipNotificationController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new PopularNotificationViewModel(this, true);
	}

	public virtual PopularNotificationViewModel CreatePopularNotification()
	{
		return (PopularNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The cast throws InvalidCastException if a view model of another type is passed.
		InitializePopularNotification((PopularNotificationViewModel)viewModel);
	}
}
