/*
 * Overrides the influential notification initializer with an empty body, so initialization does
 * nothing here.
 */
using Common;

public class InfluentialNotificationController : InfluentialNotificationControllerBase
{    
    public override void InitializeInfluentialNotification(InfluentialNotificationViewModel influentialNotification)
    {
    }
}
