/*
 * Acts as a pooled opener button for one popular-notification model. Awake wires the opener
 * behaviour's two callbacks. Init fills the tooltip, icon and avatar from the model's district and
 * candidate, then starts the behaviour. Recycle hands the object back through its SwarmItem.
 * Clicks go out as GameSignals that carry the model under the key "PopularNotificationViewModel",
 * which the details window and the removal handler read.
 */
using UnityEngine;
using Common.Utils;
using UnityEngine.UI;
using Game;
using Common.Signal;

[RequireComponent(typeof(SwarmItem))]
public class PopularNotificationOpenerView : PopularNotificationOpenerViewViewBase, Common.Initializable, Common.IRecyclable
{
	[SerializeField] private NotificationOpenerBehaviour behaviour;
	[SerializeField] private HoverTextDispatcher hover;
	[SerializeField] private Image buttonIconPlayer;
	[SerializeField] private Image buttonIconAI;
	[SerializeField] private CandidateAvatarDisplay backgroundUpdater;

	private SwarmItem swarm;
	private const string OPENER_HOVER_TOOLTIP = "PopularNotificationTooltip";

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(behaviour);
		// The behaviour calls back ShowDetails and RemoveNotification. This wiring happens once,
		// so later Init calls on a recycled object reuse the same callbacks.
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
		// Clearing first stops parameters from an earlier dispatch of this shared static signal
		// from riding along.
		GameSignals.SHOW_POPULAR_NOTIFICATION_DETAILS.ClearParameters();
		GameSignals.SHOW_POPULAR_NOTIFICATION_DETAILS.AddParameter("PopularNotificationViewModel", PopularNotification);
		GameSignals.SHOW_POPULAR_NOTIFICATION_DETAILS.Dispatch();
	}

	private void RemoveNotification()
	{
		GameSignals.REMOVE_POPULAR_NOTIFICATION.ClearParameters();
		GameSignals.REMOVE_POPULAR_NOTIFICATION.AddParameter("PopularNotificationViewModel", PopularNotification);
		GameSignals.REMOVE_POPULAR_NOTIFICATION.Dispatch();
	}

	/// <summary>
	/// Expects PopularNotification to be assigned already, since both lookups read its ids.
	/// </summary>
	public void Init()
	{
		DistrictViewModel district = CoreUtils.GetDistrictViewModel(PopularNotification.DistrictId);
		CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(PopularNotification.CandidateId);

		string translation = LocalizationCenter.GetTranslation(OPENER_HOVER_TOOLTIP);
		hover.ExplicitText = string.Format(translation, candidate.Name, district.LocalizedName);
		// Exactly one of the two icons is shown: the player icon for the first candidate, the AI
		// icon otherwise.
		bool isFirstCandidate = candidate.IsFirstCandidate();
		buttonIconPlayer.gameObject.SetActive(isFirstCandidate);
		buttonIconAI.gameObject.SetActive(!isFirstCandidate);
		backgroundUpdater.UpdateDisplay(candidate);
		behaviour.Begin();
	}

	public void Recycle()
	{
		swarm.Kill();
	}
}
