/*
 * Overrides only the initialization hook for action notifications, left empty.
 */
using Common.Signal;
using UnityEngine;

public class ActionNotificationController : ActionNotificationControllerBase
{
    public override void InitializeActionNotification(ActionNotificationViewModel actionNotification)
    {
    }
}
