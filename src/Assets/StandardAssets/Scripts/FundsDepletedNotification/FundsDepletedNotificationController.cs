/*
 * Overrides the funds depleted notification initializer with an empty body, so initialization does
 * nothing here.
 */
using Common;

public class FundsDepletedNotificationController : FundsDepletedNotificationControllerBase
{
    public override void InitializeFundsDepletedNotification(FundsDepletedNotificationViewModel fundsDepletedNotification)
    {
    }
}
