/*
 * Shows the details window for a leading notification. It listens for the details signal sent by
 * the opener buttons and reads the view model from its parameter. It then fills in the text, the
 * district icon, a three-bar reputation display and three number labels, and shows the window. The
 * listener added in Awake is removed in OnDestroy, and the four int fields keep the last values
 * shown.
 */
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class LeadingNotificationView : LeadingNotificationViewViewBase
{
	[SerializeField]
	private DistrictSmallIconDisplay districtDisplay;
	[SerializeField]
	private NotificationWindowBehaviour behaviour;
	[SerializeField]
    private Text notificationText;
	[SerializeField]
	private ThreeBarReputationDisplay reputationDisplay;
	[SerializeField]
	private Text[] reputationChangeLabels;

	private int currentReputation1;
	private int currentReputation2;
	private int currentUndecided;
	private int population;

	public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(behaviour);
        Assertion.AssertNotNull(notificationText);
        Assertion.AssertNotNull(districtDisplay);
        Assertion.AssertNotNull(reputationDisplay);
        Assertion.AssertNotNull(districtDisplay);
        Assertion.AssertNotNull(reputationChangeLabels);
        Assertion.Assert(reputationChangeLabels.Length > 0);

		//Listeners
		GameSignals.SHOW_LEADING_NOTIFICATION_DETAILS.AddListener(ShowLeadingNotificationDepletionDetails);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		//Listeners
		GameSignals.SHOW_LEADING_NOTIFICATION_DETAILS.RemoveListener(ShowLeadingNotificationDepletionDetails);
	}

	private void ShowLeadingNotificationDepletionDetails(ISignalParameters parameters)
	{
		// With as, a missing or wrongly typed parameter gives null, and UpdateDisplay then throws
		// on model.DistrictId.
		var leadingNotification = parameters.GetParameter("LeadingNotificationViewModel") as LeadingNotificationViewModel;
		UpdateDisplay(leadingNotification);
		behaviour.Show();
	}

	private void UpdateDisplay(LeadingNotificationViewModel model)
	{
        var district = CoreUtils.GetDistrictViewModel(model.DistrictId);
        var candidate = CoreUtils.GetCandidateViewModel(model.CandidateId);

        var basic = LocalizationCenter.GetTranslation("LeadingText");
        // The "LeadingText" template takes the district as {0} and the candidate as {1}, the
        // reverse of the opener's tooltip order.
        notificationText.text = string.Format(basic, district.LocalizedName, candidate.Name);
        districtDisplay.UpdateDisplay(district.Identifier);
		UpdateReputation(model, candidate, district);
	}

	private void UpdateReputation(LeadingNotificationViewModel leading, CandidateViewModel candidate, DistrictViewModel district)
	{
		// The bars are ordered by candidate index, not by who the notification is about. The
		// candidate at index 0 always goes into currentReputation1 and the other into
		// currentReputation2.
		if (candidate.ParentCandidatesManager.GetCandidateIndex(candidate) == 0)
		{
			var reputation1 = district.FindReputation(candidate.Identifier);
			currentReputation1 = reputation1.Value;

			var reputation2 = district.FindReputation(candidate.Opponent.Identifier);
			currentReputation2 = reputation2.Value;
		}
		else
		{
			var reputation1 = district.FindReputation(candidate.Opponent.Identifier);
			currentReputation1 = reputation1.Value;

			var reputation2 = district.FindReputation(candidate.Identifier);
			currentReputation2 = reputation2.Value;
		}

		// Undecided is whatever population neither candidate holds. For example, a population of
		// 10000 with 4000 and 3500 gives 2500.
		currentUndecided = district.Population - (currentReputation1 + currentReputation2);
		population = district.Population;

		reputationDisplay.UpdateDisplay(currentReputation1, currentReputation2, population);

		// Indices 0 to 2 are written here, so the labels array needs at least three entries even
		// though Awake only checks for one.
		reputationChangeLabels[0].text = TextUtils.AsCommaSeparated(currentReputation1);
		reputationChangeLabels[1].text = TextUtils.AsCommaSeparated(currentReputation2);
		reputationChangeLabels[2].text = TextUtils.AsCommaSeparated(currentUndecided);
	}
}
