/*
 * Links a pooled notification opener item to the achievement notification signals. The behaviour's
 * two callbacks dispatch SHOW_ACHIEVEMENT_NOTIFICATION_DETAILS or REMOVE_ACHIEVEMENT_NOTIFICATION,
 * each carrying the bound AchievementNotification view model. Init sets the localized hover text
 * and starts the behaviour, and Recycle calls Kill on the SwarmItem.
 */
using UnityEngine;
using Common;
using Game;
using Common.Signal;

[RequireComponent(typeof(SwarmItem))]
public class AchievementNotificationOpenerView : AchievementNotificationOpenerViewViewBase, Initializable, IRecyclable
{
	[SerializeField]
	private NotificationOpenerBehaviour behaviour;
	[SerializeField]
	private HoverTextDispatcher hover;

	private SwarmItem swarm;

	private const string OPENER_HOVER_FUNDS_DEPLETED = "AchievementNotificationTooltip";

	public AchievementNotificationOpenerView () : base()
	{
	}

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(behaviour);
		// Callbacks are handed over in Awake, so they are in place before Init calls Begin.
		behaviour.Init(ShowDetails, RemoveNotification);

		Assertion.AssertNotNull(hover);

		swarm = GetComponent<SwarmItem>();
		Assertion.AssertNotNull(swarm);
	}

	private void ShowDetails ()
	{
		var signal = GameSignals.SHOW_ACHIEVEMENT_NOTIFICATION_DETAILS;
		signal.ClearParameters();
		// Listeners read the model under this exact parameter name.
		signal.AddParameter("AchievementNotificationViewModel", AchievementNotification);
		signal.Dispatch();
	}

	private void RemoveNotification ()
	{
		var signal = GameSignals.REMOVE_ACHIEVEMENT_NOTIFICATION;
		signal.ClearParameters();
		signal.AddParameter("AchievementNotificationViewModel", AchievementNotification);
		signal.Dispatch();
	}

	public void Init ()
	{
		// The tooltip comes from the localization key held by the constant, resolved each time
		// Init runs.
		string tooltip = LocalizationCenter.GetTranslation(OPENER_HOVER_FUNDS_DEPLETED);
		hover.ExplicitText = string.Format(tooltip);
		
		behaviour.Begin();
	}

	public void Recycle ()
	{
		swarm.Kill();
	}
}
