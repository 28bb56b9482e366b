/*
 * Overrides the lost support relationship notification initializer with an empty body, so
 * initialization does nothing here.
 */
using Common;

public class LostSupportRelationshipNotificationController : LostSupportRelationshipNotificationControllerBase
{
    public override void InitializeLostSupportRelationshipNotification(LostSupportRelationshipNotificationViewModel lostSupportRelationshipNotification)
    {
    }
}
