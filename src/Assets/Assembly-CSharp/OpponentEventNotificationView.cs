/*
 * Shows the detailed window for an opponent-deal notification whenever any opener dispatches the
 * show-details signal. The handler pulls the view model from the signal, fills the district icon,
 * the candidate avatar and the localized sentence, then shows the window. The listener added in
 * Awake is removed in OnDestroy.
 */
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

public class OpponentEventNotificationView : OpponentEventNotificationViewViewBase {
	[SerializeField]
	private Game.NotificationWindowBehaviour behaviour;
	[SerializeField]
	private Text notificationText;
	[SerializeField]
	private Game.CandidateAvatarDisplay candidateDisplay;
	[SerializeField]
	private Game.DistrictSmallIconDisplay districtDisplay;

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(behaviour);
		Assertion.AssertNotNull(notificationText);
		Assertion.AssertNotNull(candidateDisplay);
		Assertion.AssertNotNull(districtDisplay);

		Game.GameSignals.SHOW_OPPONENT_EVENT_NOTIFICATION_DETAILS.AddListener(ShowDetails);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		Game.GameSignals.SHOW_OPPONENT_EVENT_NOTIFICATION_DETAILS.RemoveListener(ShowDetails);
	}

	void ShowDetails(ISignalParameters parameters) {
		// A missing or wrongly typed parameter yields null here, and UpdateDisplay would then
		// throw on model.DistrictId.
		OpponentEventNotificationViewModel model = parameters.GetParameter("OpponentEventNotificationViewModel") as OpponentEventNotificationViewModel;
		UpdateDisplay(model);
		behaviour.Show();
	}

	private void UpdateDisplay(OpponentEventNotificationViewModel model) {
		DistrictViewModel districtModel = Game.CoreUtils.GetDistrictViewModel(model.DistrictId);
		districtDisplay.UpdateDisplay(districtModel);

		CandidateViewModel candidateModel = Game.CoreUtils.GetCandidateViewModel(model.CandidateId);
		candidateDisplay.UpdateDisplay(candidateModel);

		// Same format as the opener's hover text: {0} is the candidate name and {1} the district's
		// localized name.
		string text = Game.LocalizationCenter.GetTranslation("CandidateMadeADeal");
		notificationText.text = string.Format(text, candidateModel.Name, districtModel.LocalizedName);
	}
}
