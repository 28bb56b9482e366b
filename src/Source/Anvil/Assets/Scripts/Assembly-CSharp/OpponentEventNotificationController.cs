/*
 * Controller for opponent event notifications; its initialization override does nothing.
 */
using UnityEngine;

public class OpponentEventNotificationController : OpponentEventNotificationControllerBase
{
    public override void InitializeOpponentEventNotification(OpponentEventNotificationViewModel opponentEventNotification)
    {
	
    }
}
