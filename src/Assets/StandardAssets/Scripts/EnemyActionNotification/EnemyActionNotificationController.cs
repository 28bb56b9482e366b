/*
 * Overrides the enemy action notification initializer with an empty body, so initialization does
 * nothing here.
 */
using Common;
using Game;

public class EnemyActionNotificationController : EnemyActionNotificationControllerBase
{
    public override void InitializeEnemyActionNotification(EnemyActionNotificationViewModel enemyActionNotification)
    {
    }
}
