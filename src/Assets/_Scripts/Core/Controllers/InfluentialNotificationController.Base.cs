/*
 * Creates InfluentialNotificationViewModel objects and forwards initialization to
 * InitializeInfluentialNotification, injecting the notification center and
 * InfluentialRelationshipNotificationController for the subclass.
 */
using UnityEngine;

public abstract class InfluentialNotificationControllerBase : Controller
{
	public abstract void InitializeInfluentialNotification(InfluentialNotificationViewModel influentialNotification);

	[Inject]
	public NotificationCenterController NotificationCenterController { get; set; }

	[Inject]
	public InfluentialRelationshipNotificationController InfluentialRelationshipNotificationController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new InfluentialNotificationViewModel(this, true);
	}

	public virtual InfluentialNotificationViewModel CreateInfluentialNotification()
	{
		return (InfluentialNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The cast throws InvalidCastException if a view model of another type is passed.
		InitializeInfluentialNotification((InfluentialNotificationViewModel)viewModel);
	}
}
