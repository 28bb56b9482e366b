/*
 * Creates ScandalRelationshipNotificationViewModel objects and hands each to
 * InitializeScandalRelationshipNotification; the injected ScandalNotificationController gives the
 * subclass access to its paired notification controller.
 */
using UnityEngine;

public abstract class ScandalRelationshipNotificationControllerBase : Controller
{
	public abstract void InitializeScandalRelationshipNotification(ScandalRelationshipNotificationViewModel scandalRelationshipNotification);

	[Inject]
	public ScandalNotificationController ScandalNotificationController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new ScandalRelationshipNotificationViewModel(this, true);
	}

	public virtual ScandalRelationshipNotificationViewModel CreateScandalRelationshipNotification()
	{
		return (ScandalRelationshipNotificationViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Any other view-model type makes this cast fail with InvalidCastException.
		InitializeScandalRelationshipNotification((ScandalRelationshipNotificationViewModel)viewModel);
	}
}
