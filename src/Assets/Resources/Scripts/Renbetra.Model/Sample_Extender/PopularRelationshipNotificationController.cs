/*
 * Controller for popular relationship notifications whose constructor and initializer do nothing,
 * so each view model keeps the values its base sets.
 */
using UnityEngine;

public class PopularRelationshipNotificationController : PopularRelationshipNotificationControllerBase
{
    public PopularRelationshipNotificationController()
    {
    }

    public override void InitializePopularRelationshipNotification(PopularRelationshipNotificationViewModel popularRelationshipNotification)
    {
    }
}
