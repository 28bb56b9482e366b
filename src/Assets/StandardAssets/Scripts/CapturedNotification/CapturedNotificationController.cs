/*
 * Overrides the captured notification initializer with an empty body, so initialization does
 * nothing here.
 */
using Common;
using Game;

public class CapturedNotificationController : CapturedNotificationControllerBase
{    
    public override void InitializeCapturedNotification(CapturedNotificationViewModel capturedNotification)
    {
    }
}
