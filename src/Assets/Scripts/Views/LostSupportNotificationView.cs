/*
 * Shows the details window for a lost-support notification when the matching details signal
 * arrives. The message text depends on whether the candidate's district reputation fell. The
 * reputation bars and labels are filled the same way as in the leading window. One patron display
 * is filled for each relationship in the notification. The listener is added in Awake and removed
 * in OnDestroy.
 */
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class LostSupportNotificationView : LostSupportNotificationViewViewBase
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
	[SerializeField]
	private PatronRelationshipDisplay[] patronDisplays;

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
		Assertion.Assert(patronDisplays.Length > 0);

		//Listeners
		GameSignals.SHOW_LOST_SUPPORT_NOTIFICATION_DETAILS.AddListener(ShowLostSupportNotificationDetails);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		//Listeners
		GameSignals.SHOW_LOST_SUPPORT_NOTIFICATION_DETAILS.RemoveListener(ShowLostSupportNotificationDetails);
	}

	private void ShowLostSupportNotificationDetails(ISignalParameters parameters)
	{
		// A missing or wrongly typed parameter gives null here, and UpdateDisplay then throws.
		var lostSupportNotification = parameters.GetParameter("LostSupportNotificationViewModel") as LostSupportNotificationViewModel;
		UpdateDisplay(lostSupportNotification);
		behaviour.Show();
	}

	private void UpdateDisplay(LostSupportNotificationViewModel model)
	{
        var district = CoreUtils.GetDistrictViewModel(model.DistrictId);
        var candidate = CoreUtils.GetCandidateViewModel(model.CandidateId);

		var reputation = district.FindReputation(candidate.Identifier);

		// A drop from 5000 to 4200 selects the voters text. An unchanged or higher value selects
		// the patrons text.
		var lostLead = reputation.PreviousValue > reputation.Value;
		string basic;
		if (lostLead)
		{
			basic = LocalizationCenter.GetTranslation("LostSupportVotersText");
		}
		else
		{
			basic = LocalizationCenter.GetTranslation("LostSupportPatronsText");
		}

        // Both templates take the candidate name as {0} and the district name as {1}.
        notificationText.text = string.Format(basic, candidate.Name, district.LocalizedName);
        districtDisplay.UpdateDisplay(district.Identifier);
		UpdateReputation(model, candidate, district);
		UpdatePatronsDisplay(model, candidate, district);
	}

	private void UpdateReputation(LostSupportNotificationViewModel lostSupportNotification, CandidateViewModel candidate, DistrictViewModel district)
	{
		// The candidate at index 0 always fills the first bar and the other candidate the second,
		// whoever lost support.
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

		// For example, a population of 8000 with 3000 and 2000 gives 3000 undecided.
		currentUndecided = district.Population - (currentReputation1 + currentReputation2);
		population = district.Population;

		reputationDisplay.UpdateDisplay(currentReputation1, currentReputation2, population);

		// Three labels are written, so the array needs at least three entries.
		reputationChangeLabels[0].text = TextUtils.AsCommaSeparated(currentReputation1);
		reputationChangeLabels[1].text = TextUtils.AsCommaSeparated(currentReputation2);
		reputationChangeLabels[2].text = TextUtils.AsCommaSeparated(currentUndecided);
	}

	private void UpdatePatronsDisplay(LostSupportNotificationViewModel model, CandidateViewModel candidate, DistrictViewModel district)
	{
		// Displays are matched to relationships by position. There must be at least as many
		// displays as relationships, and any extra displays keep their earlier content.
		for (int i = 0; i < model.Relationships.Count; i++)
		{
			var relationship = model.Relationships[i];
			var patron = district.FindPatronById(relationship.PatronIdentifier);
			patronDisplays[i].UpdateDisplay(patron, candidate.Identifier);
        }
    }
}
