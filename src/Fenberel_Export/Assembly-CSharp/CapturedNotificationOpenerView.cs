/*
 * Drives a small pooled button for one captured-district notification. Awake hands ShowDetails and
 * RemoveNotification to the opener behaviour as callbacks. Init needs CapturedNotification to be
 * set: it fills the tooltip, the icons and the avatar background from the capturer and the
 * district, then starts the behaviour. Both callbacks broadcast the same model under the key
 * CapturedNotificationViewModel.
 */
using Game;
using UnityEngine.UI;

using UnityEngine;
using Common.Signal;
using Common;

[RequireComponent(typeof(SwarmItem))]
public class CapturedNotificationOpenerView : CapturedNotificationOpenerViewViewBase, Common.Initializable, IRecyclable {
	[SerializeField] private NotificationOpenerBehaviour behaviour;
	[SerializeField] private HoverTextDispatcher hover;
	[SerializeField] private Image buttonIconPlayer;
	[SerializeField] private Image buttonIconAI;
	[SerializeField] private CandidateAvatarDisplay backgroundUpdater;

	private SwarmItem swarm;
	private const string OPENER_HOVER_TOOLTIP = "CapturedNotificationTooltip";

	public override void Awake() {
		base.Awake();

		Assertion.AssertNotNull(behaviour);
		behaviour.Init(ShowDetails, RemoveNotification);

		Assertion.AssertNotNull(hover);
		swarm = GetComponent<SwarmItem>();
		Assertion.AssertNotNull(swarm);
		Assertion.AssertNotNull(buttonIconPlayer);
		Assertion.AssertNotNull(buttonIconAI);
		Assertion.AssertNotNull(backgroundUpdater);
	}

	private void ShowDetails() {
		Signal systemSignal = GameSignals.SHOW_CAPTURED_NOTIFICATION_DETAILS;
		systemSignal.ClearParameters();
		systemSignal.AddParameter("CapturedNotificationViewModel", this.CapturedNotification);
		systemSignal.Dispatch();
	}

	private void RemoveNotification() {
		Signal systemSignal = GameSignals.REMOVE_CAPTURED_NOTIFICATION;
		systemSignal.ClearParameters();
		systemSignal.AddParameter("CapturedNotificationViewModel", this.CapturedNotification);
		systemSignal.Dispatch();
	}

	public void Init() {
		DistrictViewModel capturedDistrict = CoreUtils.GetDistrictViewModel(this.CapturedNotification.DistrictId);
		CandidateViewModel capturer = CoreUtils.GetCandidateViewModel(this.CapturedNotification.CandidateId);
		bool isPlayer = capturer.IsFirstCandidate();
		string capturedTooltip = LocalizationCenter.GetTranslation(OPENER_HOVER_TOOLTIP);
		// The localized tooltip format receives the capturer's name as {0} and the district's
		// localized name as {1}.
		hover.ExplicitText = string.Format(capturedTooltip, capturer.Name, capturedDistrict.LocalizedName);

		// highlight AI/player icon.
		if (isPlayer) {
			// Exactly one icon ends up active: the player icon when the capturer is the first
			// candidate, the AI icon otherwise.
			buttonIconPlayer.gameObject.SetActive(true);
			buttonIconAI.gameObject.SetActive(false);
		}
		else {
			buttonIconPlayer.gameObject.SetActive(false);
			buttonIconAI.gameObject.SetActive(true);
		}

		// set avatar background.
		backgroundUpdater.UpdateDisplay(capturer);
		
		behaviour.Begin();
	}

	public void Recycle() {
		// Returning to the pool kills the SwarmItem this component requires.
		swarm.Kill();
	}
}
