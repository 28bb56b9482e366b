/*
 * Opens the enemy-action notification. Its behaviour's show and remove callbacks dispatch signals
 * carrying this view's EnemyActionNotification model. Init sets a localized tooltip and begins the
 * behaviour, and Recycle kills the required SwarmItem.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;

[RequireComponent(typeof(SwarmItem))]
public class EnemyActionNotificationOpenerView : EnemyActionNotificationOpenerViewViewBase, Initializable, IRecyclable
{
    private const string OPENER_HOVER_FUNDS_DEPLETED = "EnemyActionNotificationTooltip";

    [SerializeField] private NotificationOpenerBehaviour behaviour;
    [SerializeField] private HoverTextDispatcher hover;

    private SwarmItem swarm;

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(behaviour);
        // The callbacks are registered here, before Init calls Begin.
        behaviour.Init(ShowDetails, RemoveNotification);

        Assertion.AssertNotNull(hover);

        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    private void ShowDetails()
    {
        Signal signal = GameSignals.SHOW_ENEMY_ACTION_NOTIFICATION_DETAILS;
        signal.ClearParameters();
        signal.AddParameter("EnemyActionNotificationViewModel", EnemyActionNotification);
        signal.Dispatch();
    }

    private void RemoveNotification()
    {
        Signal signal = GameSignals.REMOVE_ENEMY_ACTION_NOTIFICATION;
        signal.ClearParameters();
        signal.AddParameter("EnemyActionNotificationViewModel", EnemyActionNotification);
        signal.Dispatch();
    }
    
    public void Init()
    {
        string fundsDepletedString = LocalizationCenter.GetTranslation(OPENER_HOVER_FUNDS_DEPLETED);
        hover.ExplicitText = fundsDepletedString;
        
        behaviour.Begin();
    }

    public void Recycle()
    {
        // Recycling is handed to the SwarmItem that RequireComponent guarantees on this object.
        swarm.Kill();
    }
}
