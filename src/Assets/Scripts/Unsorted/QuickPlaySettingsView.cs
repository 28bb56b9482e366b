/*
 * Lets the player step through quick-play difficulty, campaign length and starting funds, each
 * held in a SelectionSequence built in Start from a QuerySystem query. Next and previous buttons
 * move a sequence and push the current value through the matching Execute call. The Changed
 * overrides only rewrite the labels. At start, a value already stored under its PlayerPrefs key is
 * reselected and labelled; otherwise a default index is selected and applied. Difficulty and
 * campaign-length labels are re-translated on LANGUAGE_CHANGED.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Common;
using Game;
using Common.Query;
using UnityEngine.SceneManagement;
using Common.Signal;

public class QuickPlaySettingsView : QuickPlaySettingsViewViewBase
{
	[SerializeField] private Text difficultyLabel;
	[SerializeField] private Text campaignLengthLabel;
	[SerializeField] private Text fundsLabel;

	private SelectionSequence<DifficultyData> difficultySelection;
	private SelectionSequence<int> campaignLengthSelection;
	private SelectionSequence<StartingFundsData> startingFundsSelection;

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(difficultyLabel);
		Assertion.AssertNotNull(campaignLengthLabel);
		Assertion.AssertNotNull(fundsLabel);
		GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
	}

	public override void Start()
	{
		base.Start();

		DifficultyData[] difficultyDatas = QuerySystem.Query<DifficultyData[]>("GetAllDifficultyTypes");
		difficultySelection = new SelectionSequence<DifficultyData>(difficultyDatas);
		// A stored value is only reselected and shown here, not executed again; only the fallback
		// branch applies a default.
		if(PlayerPrefs.HasKey("PoliticalAnimals.QuickPlaySettings.Difficulty"))
		{
			difficultySelection.Select(ResolveDifficultyIndex(QuickPlaySettings.Difficulty));
			DifficultyChanged(QuickPlaySettings.Difficulty);
		}
		else
		{
			// Default difficulty is index 1, the second entry the query returns.
			difficultySelection.Select(1);
			ApplyCurrentDifficulty();
		}

		int[] options = QuerySystem.Query<int[]>("GetCampaignLengthChoices");
		campaignLengthSelection = new SelectionSequence<int>(options);
		if(PlayerPrefs.HasKey("PoliticalAnimals.QuickPlaySettings.CampaignLength"))
		{
			campaignLengthSelection.Select(ResolveCampaignLengthIndex(QuickPlaySettings.CampaignLength));
			CampaignLengthChanged(QuickPlaySettings.CampaignLength);
		}
		else
		{
			// Default campaign length is the last choice in the list.
			campaignLengthSelection.Select(options.Length - 1);
			ApplyCurrentCampaignLength();
		}

		StartingFundsData[] fundsData = QuerySystem.Query<StartingFundsData[]>("GetAllStartingFundsData");
		startingFundsSelection = new SelectionSequence<StartingFundsData>(fundsData);
		if(PlayerPrefs.HasKey("PoliticalAnimals.QuickPlaySettings.StartingFunds"))
		{
			startingFundsSelection.Select(ResolveStartingFundsIndex(QuickPlaySettings.StartingFunds));
			StartingFundsChanged(QuickPlaySettings.StartingFunds);
		}
		else
		{
			// Default starting funds is index 1, the second entry.
			startingFundsSelection.Select(1);
			ApplyCurrentStartingFunds();
		}
	}

	/// <summary>
	/// Linear search by Id; an unknown id fails the assertion and returns -1.
	/// </summary>
	private int ResolveDifficultyIndex(string difficulty)
	{
		for(int i = 0; i < difficultySelection.Count; i++)
		{
			if(difficultySelection.GetAt(i).Id.Equals(difficulty))
			{
				return i;
			}
		}
		Assertion.Assert(false, "Can't resolve difficulty: " + difficulty);
		return -1;
	}

	/// <summary>
	/// Matches the stored day count against each choice; a count that is not in the list asserts
	/// and returns -1.
	/// </summary>
	private int ResolveCampaignLengthIndex(int campaignLength)
	{
		for(int i = 0; i < campaignLengthSelection.Count; i++)
		{
			if(campaignLengthSelection.GetAt(i) == campaignLength)
				return i;
		}

		Assertion.Assert(false, "Can't resolve index for campaign length: " + campaignLength);
		return -1;
	}

	/// <summary>
	/// Compares FundsAmount, so the stored setting is the amount itself, not an index or id.
	/// </summary>
	private int ResolveStartingFundsIndex(int startingFunds)
	{
		for(int i = 0; i < startingFundsSelection.Count; i++)
		{
			if(startingFundsSelection.GetAt(i).FundsAmount == startingFunds)
				return i;
		}

		Assertion.Assert(false, "Can't resolve index for starting funds: " + startingFunds);
		return -1;
	}

	public void SelectNextDifficulty()
	{
		difficultySelection.MoveToNext();
		ApplyCurrentDifficulty();
	}

	public void SelectPreviousDifficulty()
	{
		difficultySelection.MoveToPrevious();
		ApplyCurrentDifficulty();
	}

	private void ApplyCurrentDifficulty()
	{
		ExecuteSetDifficulty(difficultySelection.Current.Id);
	}

	public override void DifficultyChanged(string newDifficulty)
	{
		// The translation key is the difficulty id prefixed with "Difficulty/".
		difficultyLabel.text = LocalizationCenter.GetTranslation("Difficulty/" + newDifficulty);
	}

	public void SeletNextCampaignLength()
	{
		campaignLengthSelection.MoveToNext();
		ApplyCurrentCampaignLength();
	}

	public void SelectPreviousCampaignLength()
	{
		campaignLengthSelection.MoveToPrevious();
		ApplyCurrentCampaignLength();
	}

	private void ApplyCurrentCampaignLength()
	{
		ExecuteSetCampaignLength(campaignLengthSelection.Current);
	}

	public override void CampaignLengthChanged(int newCampaignLength)
	{
		// For example, 30 becomes "30 " followed by the translated "Days".
		campaignLengthLabel.text = string.Format("{0} {1}",
				newCampaignLength,
				LocalizationCenter.GetTranslation("Days"));
	}

	public void SelectNextStartingFunds()
	{
		startingFundsSelection.MoveToNext();
		ApplyCurrentStartingFunds();
	}

	public void SelectPreviousStartingFunds()
	{
		startingFundsSelection.MoveToPrevious();
		ApplyCurrentStartingFunds();
	}

	private void ApplyCurrentStartingFunds()
	{
		ExecuteSetStartingFunds(startingFundsSelection.Current.FundsAmount);
	}

	public override void StartingFundsChanged(int newStartingFunds)
	{
		// The funds label holds no translated text, which is why OnLanguageChanged does not
		// refresh it.
		fundsLabel.text = " <a name=\"Funds\"><quad class=\"funds\"></a> " + 
				TextUtils.AsCommaSeparated(newStartingFunds);
	}

	private void OnLanguageChanged(ISignalParameters parameters)
	{
		DifficultyChanged(QuickPlaySettings.Difficulty);
		CampaignLengthChanged(QuickPlaySettings.CampaignLength);
	}
}
