/*
 * Controller for scandal relationship notifications whose constructor and initializer leave the
 * view model exactly as the base sets it.
 */
using UnityEngine;

public class ScandalRelationshipNotificationController : ScandalRelationshipNotificationControllerBase
{
    public ScandalRelationshipNotificationController()
    {
    }

    public override void InitializeScandalRelationshipNotification(ScandalRelationshipNotificationViewModel scandalRelationshipNotification)
    {
    }
}
