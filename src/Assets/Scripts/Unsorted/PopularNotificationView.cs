/*
 * Shows the detail window for a popular notification when SHOW_POPULAR_NOTIFICATION_DETAILS fires.
 * It reads the model from the signal parameters, fills the text, district icon, reputation bars
 * and patron rows, then asks the window behaviour to show. The listener is added in Awake and
 * removed in OnDestroy, so a destroyed view is not called. Each refresh caches the reputation
 * values in fields.
 */
using UnityEngine;
using Common;
using Common.Utils;
using Common.Signal;
using UnityEngine.UI;
using Game;

public class PopularNotificationView : PopularNotificationViewViewBase
{
	[SerializeField] private DistrictSmallIconDisplay districtDisplay;
	[SerializeField] private NotificationWindowBehaviour behaviour;
	[SerializeField] private Text notificationText;
	[SerializeField] private ThreeBarReputationDisplay reputationDisplay;
	[SerializeField] private Text[] reputationChangeLabels;
 
	[SerializeField] private PatronRelationshipDisplay[] patronDisplays;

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

		GameSignals.SHOW_POPULAR_NOTIFICATION_DETAILS.AddListener(ShowPopularNotificationDetails);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.SHOW_POPULAR_NOTIFICATION_DETAILS.RemoveListener(ShowPopularNotificationDetails);
	}

	private void ShowPopularNotificationDetails(ISignalParameters parameters)
	{
		// The key must match the one the opener dispatches; if the value is missing or of another
		// type, the cast yields null.
		PopularNotificationViewModel model = parameters.GetParameter("PopularNotificationViewModel") as PopularNotificationViewModel;
		UpdateDisplay(model);
		behaviour.Show();
	}

	private void UpdateDisplay(PopularNotificationViewModel model)
	{
		DistrictViewModel districtVM = CoreUtils.GetDistrictViewModel(model.DistrictId);
		CandidateViewModel candidateVM = CoreUtils.GetCandidateViewModel(model.CandidateId);
		string translation = LocalizationCenter.GetTranslation("PopularText");
		notificationText.text = string.Format(translation, districtVM.LocalizedName, candidateVM.Name);
		districtDisplay.UpdateDisplay(districtVM.Identifier);
		UpdateReputation(model, candidateVM, districtVM);
		UpdatePatronsDisplay(model, candidateVM, districtVM);
	}

	private void UpdateReputation(PopularNotificationViewModel leading, CandidateViewModel candidate, DistrictViewModel district)
	{
		// Orders the bars by candidate slot, not by who the notification is about. The first value
		// is always the candidate at index 0 and the second its opponent, whichever of the two
		// this notification names.
		if(candidate.ParentCandidatesManager.GetCandidateIndex(candidate) == 0)
		{
			ReputationViewModel rep1 = district.FindReputation(candidate.Identifier);
			currentReputation1 = rep1.Value;
			ReputationViewModel rep2 = district.FindReputation(candidate.Opponent.Identifier);
			currentReputation2 = rep2.Value;
		}
		else
		{
			ReputationViewModel rep1 = district.FindReputation(candidate.Opponent.Identifier);
			currentReputation1 = rep1.Value;
			ReputationViewModel rep2 = district.FindReputation(candidate.Identifier);
			currentReputation2 = rep2.Value;
		}
		// Anyone counted by neither reputation is undecided; with population 10000 and reputations
		// 4000 and 3500, this gives 2500.
		currentUndecided = district.Population - (currentReputation1 + currentReputation2);
		population = district.Population;
		
		reputationDisplay.UpdateDisplay(currentReputation1, currentReputation2, population);
		// Writes three labels, so reputationChangeLabels needs at least three entries, in the
		// order first candidate, second candidate, undecided.
		reputationChangeLabels[0].text = TextUtils.AsCommaSeparated(currentReputation1);
		reputationChangeLabels[1].text = TextUtils.AsCommaSeparated(currentReputation2);
		reputationChangeLabels[2].text = TextUtils.AsCommaSeparated(currentUndecided);
	}

	private void UpdatePatronsDisplay(PopularNotificationViewModel model, CandidateViewModel candidate, DistrictViewModel district)
	{
		// patronDisplays must hold at least as many entries as model.Relationships; displays past
		// that count are left as they were.
		for(int i = 0; i < model.Relationships.Count; i++)
		{
			PopularRelationshipNotificationViewModel relationship = model.Relationships[i];
			PatronViewModel patron = district.FindPatronById(relationship.PatronIdentifier);
			patronDisplays[i].UpdateDisplay(patron, candidate.Identifier);
		}
	}
}
