/*
 * Overrides the captured relationship notification initializer with an empty body, so
 * initialization does nothing here.
 */
using Common;

public class CapturedRelationshipNotificationController : CapturedRelationshipNotificationControllerBase
{
    public override void InitializeCapturedRelationshipNotification(CapturedRelationshipNotificationViewModel capturedRelationshipNotification)
    {
    }
}
