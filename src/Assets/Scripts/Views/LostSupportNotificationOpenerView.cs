/*
 * A pooled button for one lost-support notification. Awake wires the opener behaviour to two
 * signals, one for details and one for removal, and both carry the bound view model under one key.
 * Init must run after binding. It writes the tooltip and picks one of four icons from two facts:
 * whether the candidate is the first one, and whether that candidate previously owned the district
 * fully. It then updates the avatar background and starts the behaviour. Recycle returns the item
 * to its swarm.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(SwarmItem))]
public class LostSupportNotificationOpenerView : LostSupportNotificationOpenerViewViewBase, Initializable, IRecyclable
{
	[SerializeField]
	private NotificationOpenerBehaviour behaviour;
    [SerializeField]
    private HoverTextDispatcher hover;
	[SerializeField]
	private Image iconLoseLeadPlayer;
	[SerializeField]
	private Image iconLoseLeadAI;
	[SerializeField]
	private Image iconLoseCapturePlayer;
	[SerializeField]
	private Image iconLoseCaptureAI;
	[SerializeField]
	private CandidateAvatarDisplay backgroundUpdater;

	private SwarmItem swarm;

    private const string OPENER_HOVER_TOOLTIP = "LostSupportNotificationTooltip";

    public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(behaviour);
		behaviour.Init(ShowDetails, RemoveNotification);

        Assertion.AssertNotNull(hover);

        swarm = GetComponent<SwarmItem>();
		Assertion.AssertNotNull(swarm);

		Assertion.AssertNotNull(iconLoseLeadPlayer);
		Assertion.AssertNotNull(iconLoseLeadAI);
		Assertion.AssertNotNull(iconLoseCapturePlayer);
		Assertion.AssertNotNull(iconLoseCaptureAI);
		Assertion.AssertNotNull(backgroundUpdater);
	}

	private void ShowDetails()
	{
		var signal = GameSignals.SHOW_LOST_SUPPORT_NOTIFICATION_DETAILS;
		// The signal object is shared, so it is cleared first to drop leftover parameters.
		signal.ClearParameters();
		signal.AddParameter("LostSupportNotificationViewModel", LostSupportNotification);
		signal.Dispatch();
	}

	private void RemoveNotification()
	{
		var signal = GameSignals.REMOVE_LOST_SUPPORT_NOTIFICATION;
		signal.ClearParameters();
		signal.AddParameter("LostSupportNotificationViewModel", LostSupportNotification);
		signal.Dispatch();
	}

	public void Init()
    {
        var district = CoreUtils.GetDistrictViewModel(LostSupportNotification.DistrictId);
        var candidate = CoreUtils.GetCandidateViewModel(LostSupportNotification.CandidateId);

		var isPlayer = candidate.IsFirstCandidate();
		// A previous full ownership counts as a lost capture; anything else counts as a lost lead.
		var wasCaptured = district.IsPreviouslyFullyOwned(candidate.Identifier);

		var localized = LocalizationCenter.GetTranslation(OPENER_HOVER_TOOLTIP);
		hover.ExplicitText = string.Format(localized, candidate.Name, district.LocalizedName);

		// The four conditions exclude each other, so exactly one icon shows. For example, the AI
		// after losing a district it fully owned shows only iconLoseCaptureAI.
		iconLoseCapturePlayer.gameObject.SetActive(isPlayer && wasCaptured);
		iconLoseCaptureAI.gameObject.SetActive(!isPlayer && wasCaptured);
		iconLoseLeadAI.gameObject.SetActive(!isPlayer && !wasCaptured);
		iconLoseLeadPlayer.gameObject.SetActive(isPlayer && !wasCaptured);
		backgroundUpdater.UpdateDisplay(candidate);
		behaviour.Begin();
	}

	public void Recycle()
	{
		swarm.Kill();
	}
}
