/*
 * Drives one scandal notification's button. Awake wires the NotificationOpenerBehaviour so that
 * opening and dismissing send the bound ScandalNotification through
 * SHOW_SCANDAL_NOTIFICATION_DETAILS or REMOVE_SCANDAL_NOTIFICATION. Init must run after
 * ScandalNotification is set: it fills the tooltip, icon and avatar background from that
 * notification's district and candidate, then shows the button. Recycle kills the required
 * SwarmItem.
 */
using Game;
using UnityEngine.UI;

using UnityEngine;
using Common.Signal;
using Common;

[RequireComponent(typeof(SwarmItem))]
public class ScandalNotificationOpenerView : ScandalNotificationOpenerViewViewBase, Common.Initializable, IRecyclable {
	[SerializeField] private NotificationOpenerBehaviour behaviour;
	[SerializeField] private HoverTextDispatcher hover;
	[SerializeField] private Image buttonIconPlayer;
	[SerializeField] private Image buttonIconAI;
	[SerializeField] private CandidateAvatarDisplay backgroundUpdater;

	private SwarmItem swarm;
	private const string OPENER_HOVER_TOOLTIP = "ScandalNotificationTooltip";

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
		Signal systemSignal = GameSignals.SHOW_SCANDAL_NOTIFICATION_DETAILS;
		// Cleared first because the signal object is shared, so parameters from an earlier
		// dispatch don't linger.
		systemSignal.ClearParameters();
		systemSignal.AddParameter("ScandalNotificationViewModel", this.ScandalNotification);
		systemSignal.Dispatch();
	}

	private void RemoveNotification() {
		Signal systemSignal = GameSignals.REMOVE_SCANDAL_NOTIFICATION;
		systemSignal.ClearParameters();
		systemSignal.AddParameter("ScandalNotificationViewModel", this.ScandalNotification);
		systemSignal.Dispatch();
	}

	public void Init() {
		DistrictViewModel district = CoreUtils.GetDistrictViewModel(this.ScandalNotification.DistrictId);
		CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(this.ScandalNotification.CandidateId);
		// The first candidate counts as the player, and exactly one of the two icons is active.
		bool isPlayer = candidate.IsFirstCandidate();
		string tooltip = LocalizationCenter.GetTranslation(OPENER_HOVER_TOOLTIP);
		// The translated text takes the candidate's name as {0} and the district's name as {1}.
		hover.ExplicitText = string.Format(tooltip, candidate.Name, district.LocalizedName);

		buttonIconPlayer.gameObject.SetActive(isPlayer);
		buttonIconAI.gameObject.SetActive(!isPlayer);

		backgroundUpdater.UpdateDisplay(candidate);

		behaviour.Begin();
	}

	public void Recycle() {
		swarm.Kill();
	}
}
