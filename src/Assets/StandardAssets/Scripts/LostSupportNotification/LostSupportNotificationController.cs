/*
 * Overrides the lost support notification initializer with an empty body, so initialization does
 * nothing here.
 */
using Common;

public class LostSupportNotificationController : LostSupportNotificationControllerBase
{    
    public override void InitializeLostSupportNotification(LostSupportNotificationViewModel lostSupportNotification)
    {
    }
}
