/*
 * A pooled button for one "leading" notification. Awake gives the opener behaviour two callbacks:
 * one dispatches a signal asking for the details window, the other dispatches a signal that
 * removes the notification. Both send the bound LeadingNotification under the same parameter key.
 * Init must run after that view model is bound; it builds the tooltip, shows the player or AI
 * icon, updates the avatar background and starts the behaviour. Recycle hands the item back to its
 * swarm through Kill.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(SwarmItem))]
public class LeadingNotificationOpenerView : LeadingNotificationOpenerViewViewBase, Initializable, IRecyclable
{
	[SerializeField]
	private NotificationOpenerBehaviour behaviour;
    [SerializeField]
    private HoverTextDispatcher hover;
	[SerializeField]
	private Image buttonIconPlayer;
	[SerializeField]
	private Image buttonIconAI;
	[SerializeField]
	private CandidateAvatarDisplay backgroundUpdater;

	private SwarmItem swarm;

    private const string OPENER_HOVER_TOOLTIP = "LeadingNotificationTooltip";

    public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(behaviour);
		behaviour.Init(ShowDetails, RemoveNotification);

        Assertion.AssertNotNull(hover);
        Assertion.AssertNotNull(buttonIconAI);
        Assertion.AssertNotNull(buttonIconPlayer);
        Assertion.AssertNotNull(backgroundUpdater);

		swarm = GetComponent<SwarmItem>();
		Assertion.AssertNotNull(swarm);
	}

    private void ShowDetails()
    {
		var signal = GameSignals.SHOW_LEADING_NOTIFICATION_DETAILS;
		// The signal object is shared, so its parameters are cleared first; otherwise values from
		// an earlier dispatch would go out with this one.
		signal.ClearParameters();
		// LeadingNotificationView reads this same key, so the two strings must stay identical.
		signal.AddParameter("LeadingNotificationViewModel", LeadingNotification);
		signal.Dispatch();
	}

	private void RemoveNotification()
	{
		var signal = GameSignals.REMOVE_LEADING_NOTIFICATION;
		signal.ClearParameters();
		signal.AddParameter("LeadingNotificationViewModel", LeadingNotification);
		signal.Dispatch();
	}

    public void Init()
    {
        var district = CoreUtils.GetDistrictViewModel(LeadingNotification.DistrictId);
        var candidate = CoreUtils.GetCandidateViewModel(LeadingNotification.CandidateId);

        var localized = LocalizationCenter.GetTranslation(OPENER_HOVER_TOOLTIP);
        // The localized template takes the candidate name as {0} and the district name as {1}.
        hover.ExplicitText = string.Format(localized, candidate.Name, district.LocalizedName);

        // Exactly one of the two icons is active: the player icon for the first candidate,
        // otherwise the AI icon.
        var isPlayer = candidate.IsFirstCandidate();
        buttonIconPlayer.gameObject.SetActive(isPlayer);
        buttonIconAI.gameObject.SetActive(!isPlayer);
        backgroundUpdater.UpdateDisplay(candidate);
		behaviour.Begin();
	}

	public void Recycle()
	{
		swarm.Kill();
	}
}
