/*
 * Produces DistrictAcquisitionNotificationViewModel objects and hands each to the subclass's
 * InitializeDistrictAcquisitionNotification; NotificationCenterController is injected so the
 * subclass can reach the notification center.
 */
using UnityEngine;

public abstract class DistrictAcquisitionNotificationControllerBase : Controller
{
	public abstract void InitializeDistrictAcquisitionNotification(DistrictAcquisitionNotificationViewModel districtAcquisitionNotification);

	[Inject]
	public NotificationCenterController NotificationCenterController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new DistrictAcquisitionNotificationViewModel(this, true);
	}

	public virtual DistrictAcquisitionNotificationViewModel CreateDistrictAcquisitionNotification()
	{
		return (DistrictAcquisitionNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// An argument of the wrong view-model type makes this cast throw before any subclass code
		// runs.
		InitializeDistrictAcquisitionNotification((DistrictAcquisitionNotificationViewModel)viewModel);
	}
}
