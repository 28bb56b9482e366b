/*
 * Empty controller for scandal notifications; construction and initialization change nothing.
 */
using UnityEngine;

public class ScandalNotificationController : ScandalNotificationControllerBase
{
    public ScandalNotificationController()
    {
    }

    public override void InitializeScandalNotification(ScandalNotificationViewModel scandalNotification)
    {
    }
}
