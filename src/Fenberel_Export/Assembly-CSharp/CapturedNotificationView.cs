/*
 * Fills and shows the detail window for a captured-district notification when
 * SHOW_CAPTURED_NOTIFICATION_DETAILS arrives. UpdateDisplay looks up the district and the capturer
 * from the ids on the model, then writes the message, reputation bars and labels, patron
 * relationships and the district's first bonus; only then is the window shown. Reputation is
 * always laid out as first candidate, second candidate, undecided, whichever candidate captured
 * the district.
 */
using Common.Signal;
using Game;
using UnityEngine;

using UnityEngine.UI;
using Candlelight.UI;
using Common;

public class CapturedNotificationView : CapturedNotificationViewViewBase {
	[SerializeField] private DistrictSmallIconDisplay districtDisplay;
	[SerializeField] private NotificationWindowBehaviour behaviour;
	[SerializeField] private Text notificationText;
	[SerializeField] private ThreeBarReputationDisplay reputationDisplay;
	[SerializeField] private Text[] reputationChangeLabels;
	[SerializeField] private PatronRelationshipDisplay[] patronDisplays;
	[SerializeField] private HyperText bonusText;

	/// <summary>
	/// Cached by UpdateReputation from the latest notification; slot 1 always holds the first
	/// candidate and slot 2 the second.
	/// </summary>
	private int currentReputation1;
	private int currentReputation2;
	private int currentUndecided;
	private int population;

	public override void Awake() {
		base.Awake();

		Assertion.AssertNotNull(behaviour);
		Assertion.AssertNotNull(notificationText);
		Assertion.AssertNotNull(districtDisplay);
		Assertion.AssertNotNull(reputationDisplay);
		Assertion.AssertNotNull(districtDisplay);
		Assertion.AssertNotNull(reputationChangeLabels);
		Assertion.Assert(reputationChangeLabels.Length > 0);
		Assertion.Assert(patronDisplays.Length > 0);

		GameSignals.SHOW_CAPTURED_NOTIFICATION_DETAILS.AddListener(ShowCapturedNotificationDetails);
	}

	public override void OnDestroy() {
		base.OnDestroy();

		GameSignals.SHOW_CAPTURED_NOTIFICATION_DETAILS.RemoveListener(ShowCapturedNotificationDetails);
	}

	private void ShowCapturedNotificationDetails(ISignalParameters parameters) {
		CapturedNotificationViewModel model = parameters.GetParameter("CapturedNotificationViewModel") as CapturedNotificationViewModel;
		// Content is written before the window is shown, so it never appears with stale values.
		UpdateDisplay(model);
		behaviour.Show();
    }

	private void UpdateDisplay(CapturedNotificationViewModel model) {
		DistrictViewModel capturedDistrict = CoreUtils.GetDistrictViewModel(model.DistrictId);
		CandidateViewModel capturer = CoreUtils.GetCandidateViewModel(model.CandidateId);

		// basic details.
		string notificationLocalized = LocalizationCenter.GetTranslation("CapturedText");
		// The localized CapturedText format takes the capturer's name as {0} and the district's
		// localized name as {1}.
		this.notificationText.text = string.Format(notificationLocalized, capturer.Name, capturedDistrict.LocalizedName);
		this.districtDisplay.UpdateDisplay(capturedDistrict.Identifier);

		// reputation changes.
		UpdateReputation(model, capturer, capturedDistrict);
		UpdatePatronsDisplay(model, capturer, capturedDistrict);

		// bonuses.
		Assertion.Assert(capturedDistrict.Bonuses.Count > 0);
		// Only the district's first bonus is shown, and the assertion requires at least one;
		// GenerateDisplay also receives whether the capturer is the first candidate.
		CandidateBonusType type = CandidateBonusType.Convert(capturedDistrict.Bonuses[0].Type);
		string bonusDescription = type.GenerateDisplay(capturedDistrict.Bonuses[0].Data, capturer.IsFirstCandidate());
		this.bonusText.text = bonusDescription;
	}

	private void UpdateReputation(CapturedNotificationViewModel capturedNotification, CandidateViewModel candidate, DistrictViewModel district) {
		// current reputation.
		if (candidate.ParentCandidatesManager.GetCandidateIndex(candidate) == 0) {
			// candidate is first, so opponent is second.
			ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
			currentReputation1 = reputation.Value;
			ReputationViewModel opponentReputation = district.FindReputation(candidate.Opponent.Identifier);
			currentReputation2 = opponentReputation.Value;
		} else {
			// candidate is second.
			ReputationViewModel opponentReputation = district.FindReputation(candidate.Opponent.Identifier);
			currentReputation1 = opponentReputation.Value;
			ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
			currentReputation2 = reputation.Value;
		}
		// Undecided is whatever the two reputations leave of the population; for example,
		// population 1000 with 400 and 350 leaves 250.
		currentUndecided = district.Population - (currentReputation1 + currentReputation2);
		population = district.Population;

		// update display.
		this.reputationDisplay.UpdateDisplay(
			currentReputation1,
			currentReputation2,
			population);

		// set text.
		this.reputationChangeLabels[0].text = TextUtils.AsCommaSeparated(currentReputation1);
		// Labels are filled in the order first candidate, second candidate, undecided, so three
		// label entries are used.
		this.reputationChangeLabels[1].text = TextUtils.AsCommaSeparated(currentReputation2);
		this.reputationChangeLabels[2].text = TextUtils.AsCommaSeparated(currentUndecided);
	}

	private void UpdatePatronsDisplay(CapturedNotificationViewModel model, CandidateViewModel candidate, DistrictViewModel district) {
		// Relationships and patronDisplays share indexes, so the i-th relationship goes to the
		// i-th display; each patron is looked up in the captured district and shown relative to
		// the capturer.
		for (int i = 0; i < model.Relationships.Count; i++) {
			CapturedRelationshipNotificationViewModel relationship = model.Relationships[i];
			PatronViewModel patron = district.FindPatronById(relationship.PatronIdentifier);
			patronDisplays[i].UpdateDisplay(patron, candidate.Identifier);
		}
	}
}
