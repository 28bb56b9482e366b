/*
 * Overrides the influential relationship notification initializer with an empty body, so
 * initialization does nothing here.
 */
using Common;

public class InfluentialRelationshipNotificationController : InfluentialRelationshipNotificationControllerBase
{
    public override void InitializeInfluentialRelationshipNotification(InfluentialRelationshipNotificationViewModel influentialRelationshipNotification)
    {
    }
}
