/*
 * Creates LeadingNotificationViewModel objects and hands each to InitializeLeadingNotification,
 * with NotificationCenterController injected for the subclass.
 */
using UnityEngine;

public abstract class LeadingNotificationControllerBase : Controller
{
	public abstract void InitializeLeadingNotification(LeadingNotificationViewModel leadingNotification);

	[Inject]
	public NotificationCenterController NotificationCenterController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new LeadingNotificationViewModel(this, true);
	}

	public virtual LeadingNotificationViewModel CreateLeadingNotification()
	{
		return (LeadingNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Throws InvalidCastException if the view model is not a LeadingNotificationViewModel.
		InitializeLeadingNotification((LeadingNotificationViewModel)viewModel);
	}
}
