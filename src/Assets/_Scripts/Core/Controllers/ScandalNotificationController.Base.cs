/*
 * Creates ScandalNotificationViewModel objects and forwards initialization to
 * InitializeScandalNotification, injecting NotificationCenterController and
 * ScandalRelationshipNotificationController, which injects ScandalNotificationController back.
 */
using UnityEngine;

public abstract class ScandalNotificationControllerBase : Controller
{
	public abstract void InitializeScandalNotification(ScandalNotificationViewModel scandalNotification);

	[Inject]
	public NotificationCenterController NotificationCenterController { get; set; }

	[Inject]
	public ScandalRelationshipNotificationController ScandalRelationshipNotificationController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new ScandalNotificationViewModel(this, true);
	}

	public virtual ScandalNotificationViewModel CreateScandalNotification()
	{
		return (ScandalNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The cast throws InvalidCastException if a view model of another type is passed.
		InitializeScandalNotification((ScandalNotificationViewModel)viewModel);
	}
}
