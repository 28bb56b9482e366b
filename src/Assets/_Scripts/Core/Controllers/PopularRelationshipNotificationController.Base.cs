/*
 * Creates PopularRelationshipNotificationViewModel objects and hands each to
 * InitializePopularRelationshipNotification; the injected PopularNotificationController lets the
 * subclass reach its paired notification controller.
 */
using UnityEngine;

public abstract class PopularRelationshipNotificationControllerBase : Controller
{
	public abstract void InitializePopularRelationshipNotification(PopularRelationshipNotificationViewModel popularRelationshipNotification);

	[Inject]
	public PopularNotificationController PopularNotificationController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new PopularRelationshipNotificationViewModel(this, true);
	}

	public virtual PopularRelationshipNotificationViewModel CreatePopularRelationshipNotification()
	{
		return (PopularRelationshipNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Any other view-model type makes this cast fail with InvalidCastException.
		InitializePopularRelationshipNotification((PopularRelationshipNotificationViewModel)viewModel);
	}
}
