/*
 * Empty controller for popular notifications: construction and initialization leave the view model
 * untouched.
 */
using UnityEngine;

public class PopularNotificationController : PopularNotificationControllerBase
{
    public PopularNotificationController()
    {
    }

    public override void InitializePopularNotification(PopularNotificationViewModel popularNotification)
    {
    }
}
