/*
 * Runs the setup screen where a map (district set) and a starting district are picked for the
 * candidate being set up. selectedMapIndex selects both the map selector and the district set
 * fetched by index, and selectedDistrictIndex selects a district inside that set;
 * currentDistrictSet and currentDistrictData are re-resolved from these indices. Choices are
 * committed through ExecuteSetSelectedDistrictSet and ExecuteSetCandidateForSetupStartingDistrict,
 * whose Executed callbacks broadcast change signals. The opponent's starting district is skipped
 * in every pick. In normal mode with content locking on, maps gated by a locked achievement are
 * greyed out and navigation is disabled.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using Signal = Common.Signal.Signal;
using ISignalParameters = Common.Signal.ISignalParameters;

using Candlelight;
using Candlelight.UI;

using Common;
using Common.Query;

using Game;

public class MapSelectionView : MapSelectionViewViewBase
{
	// Normal mode UI
	[SerializeField]
	private Text districtNameLabel;

	[SerializeField]
	private HyperText bonusLabel;

	[SerializeField]
	private HyperText populationLabel;

	[SerializeField]
	private SimpleConcernDisplay[] concernDisplays;

	[SerializeField]
	private ConcernIconDisplay[] concernIconDisplays;

	[SerializeField]
	private PatronsToggleDisplay patronsDisplay;

	[SerializeField]
	private Text mapNameLabel;

	/// <summary>
	/// The same index picks a selector here and a district set from GetDistrictSetDataAtIndex, so
	/// the selector order must follow the query's order.
	/// </summary>
	[SerializeField]
	private DistrictMapSelectorManager[] mapSelectors;

	/// <summary>
	/// Material handed to GreyOut when the shown map is locked.
	/// </summary>
	[SerializeField]
	private Material colorOnly;

	// UI to disable/enable for locked maps
	[Header("UI to disable/enable for locked maps")]
	[SerializeField]
	private Button districtNext;

	[SerializeField]
	private Button districtPrev;

	[SerializeField]
	private Button nextButton;

	[SerializeField]
	private GameObject districtInfoRow;

	[SerializeField]
	private GameObject lockedTextRow;

	[SerializeField]
	private Text lockedText;

	[SerializeField]
	private GameObject[] mapSelectionButtons;

	/// <summary>
	/// Shared index into mapSelectors and the district-set query.
	/// </summary>
	private int selectedMapIndex = 0;

	private DistrictSetData currentDistrictSet;

	/// <summary>
	/// Clamped into range whenever a new district set is resolved.
	/// </summary>
	private int selectedDistrictIndex = 0;

	private DistrictData currentDistrictData;

	/// <summary>
	/// Set by ToggleUILock and cleared by ResolveRandomMap under content locking; while true, the
	/// district display removes highlights instead of highlighting the district.
	/// </summary>
	private bool isDistrictLocked = false;

	private readonly BoolGameVariable ENABLE_CONTENT_LOCKING = new BoolGameVariable("EnableContentLocking");
	#region Unity lifecycle

	override public void Awake()
	{
		base.Awake();

		//normal mode ui setup assertions
		Assertion.AssertNotNull(districtNameLabel);
		Assertion.AssertNotNull(bonusLabel);
		Assertion.AssertNotNull(populationLabel);
		Assertion.Assert(concernDisplays.Length == 2);
		Assertion.Assert(concernIconDisplays.Length == 2);
		Assertion.AssertNotNull(patronsDisplay);
		Assertion.AssertNotNull(mapNameLabel);
		Assertion.Assert(mapSelectors.Length > 0);
		Assertion.AssertNotNull(colorOnly);
	
		//ui to disable/enable if content locking
		Assertion.AssertNotNull(districtNext);
		Assertion.AssertNotNull(districtPrev);
		Assertion.AssertNotNull(nextButton);
		Assertion.AssertNotNull(districtInfoRow);
		Assertion.AssertNotNull(lockedTextRow);
		Assertion.AssertNotNull(lockedText);
		Assertion.Assert(mapSelectionButtons.Length > 0);

		GameSignals.OPEN_MAP_SELECTION_SETUP.AddListener(Open);

		GameSignals.CANDIDATES_INITIALIZED.AddListener(OnCandidatesInitialized);
		GameSignals.DISTRICTS_LOADED.AddListener(OnDistrictsLoaded);

		GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);

		GameSignals.CLEAR_SETUP_PANELS.AddListener(OnClearSetupPanels);
	}

	override public void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.OPEN_MAP_SELECTION_SETUP.RemoveListener(Open);

		GameSignals.CANDIDATES_INITIALIZED.RemoveListener(OnCandidatesInitialized);
		GameSignals.DISTRICTS_LOADED.RemoveListener(OnDistrictsLoaded);
		
		GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);

		GameSignals.CLEAR_SETUP_PANELS.RemoveListener(OnClearSetupPanels);
	}
	#endregion
	
	#region Signal callbacks
	
	private void OnDistrictsLoaded(ISignalParameters parameters)
	{
		Prepare();
	}

	/// <summary>
	/// While a saved game is loading, the random map and district pick is skipped.
	/// </summary>
	private void OnCandidatesInitialized(ISignalParameters parameters)
	{
		bool isLoading = QuerySystem.Query<bool>("IsLoadingGame");
		if (!isLoading)
		{
			ResolveRandomMap();
			ResolveRandomDistrict();
		}
	}
	
	private void Open(ISignalParameters parameters)
	{
		// In normal mode the current set is committed again and the map buttons are shown; in
		// hotseat the set already chosen is shown and the map buttons are hidden.
		if (ModelCenter.SetupMode == OfflineSetupMode.Normal)
		{
			ExecuteSetSelectedDistrictSet(currentDistrictSet.Id);
			SetActiveMapSelectionButtons(true);
		}
		//hotseat
		else
		{
			ShowSelectedMapFromHotseat();
			SetActiveMapSelectionButtons(false);
		}

		// Choose a random district in next menu, which may involve going back a menu since
		// losing a game doesn't save the candidate selection or disqualify their districts
		if (string.IsNullOrEmpty(ModelCenter.CandidatesManager.CandidateForSetup.StartingDistrict))
		{
			CandidateViewModel opponent = ModelCenter.CandidatesManager.CandidateForSetup.Opponent;
			// With no starting district yet, one is drawn at random that is not the opponent's.
			ResolveRandomDistrict(opponent.StartingDistrict);
		}
		else
		{
			// SelectDistrict ignores the opponent's starting district, leaving the selection
			// unchanged.
			SelectDistrict(ModelCenter.CandidatesManager.CandidateForSetup.StartingDistrict);
		}
	}

	private void SetActiveMapSelectionButtons(bool active)
	{
		for(int i = 0; i < mapSelectionButtons.Length; i++)
		{
			mapSelectionButtons[i].gameObject.SetActive(active);
		}
	}

	//only used in hotseat mode, scan through the selection strip to find the matching element
	private void ShowSelectedMapFromHotseat()
	{
		// If no selector's DistrictSetId matches, the index stays as it was and nothing is
		// updated.
		string districtSetId = ModelCenter.DistrictsManager.SelectedDistrictSet;
		Assertion.AssertNotEmpty(districtSetId);

		for(int i = 0; i < mapSelectors.Length; i++)
		{
			var mapSelector = mapSelectors[i];
			if(districtSetId.Equals(mapSelector.DistrictSetId))
			{
				selectedMapIndex = i;
				DoSelectedMapChanged();
				break;
			}
		}
	}
	#endregion
	
	#region Selection and state
	
	/// <summary>
	/// The set is resolved before the district because the district is read from that set; the
	/// random map and district then replace both before the displays are drawn.
	/// </summary>
	private void Prepare()
	{
		bool isLoading = QuerySystem.Query<bool>("IsLoadingGame");
		if (!isLoading)
		{
			ResolveCurrentDistrictSet();
			ResolveCurrentDistrict();
			ResolveRandomMap();
			ResolveRandomDistrict();
			UpdateMapDisplay();
			UpdateDistrictDisplay();
		}
	}

	private void ResolveCurrentDistrictSet()
	{
		IQueryRequest request = QuerySystem.Start("GetDistrictSetDataAtIndex");
		request.AddParameter("Index", selectedMapIndex);
		currentDistrictSet = QuerySystem.Complete<DistrictSetData>(request);
		
		// Keeps the district index valid when the new set is smaller, e.g. index 7 in a set of 5
		// districts becomes 4.
		selectedDistrictIndex = Mathf.Clamp(selectedDistrictIndex, 0, currentDistrictSet.Count - 1);
	}
	
	private void ResolveCurrentDistrict()
	{
		currentDistrictData = currentDistrictSet.GetAt(selectedDistrictIndex);
	}

	private void ResolveRandomMap()
	{
		// Under content locking, random indices are drawn until the set is either not
		// achievement-gated or its achievement is unlocked, so a random pick never lands on a
		// locked map.
		if(ENABLE_CONTENT_LOCKING.Value)
		{
			DistrictSetData districtSetData = null;
			do
			{
				int selectedMapIndex = UnityEngine.Random.Range(0, mapSelectors.Length);
				this.selectedMapIndex = (selectedMapIndex) % mapSelectors.Length; 

				IQueryRequest request = QuerySystem.Start("GetDistrictSetDataAtIndex");
				request.AddParameter("Index", this.selectedMapIndex);
				districtSetData = QuerySystem.Complete<DistrictSetData>(request);
			}
			while(districtSetData.IsUnlockedWithAchievement && !IsUnlocked(districtSetData.AchievementName));

			isDistrictLocked = false;
		}
		else
		{
			// Range with int arguments excludes its upper bound, so the index runs from 0 to
			// mapSelectors.Length - 1.
			int selectedMapIndex = UnityEngine.Random.Range(0, mapSelectors.Length);
			this.selectedMapIndex = (selectedMapIndex) % mapSelectors.Length; 
		}
		// Applies the new index: resolves the set, commits it and redraws.
		DoSelectedMapChanged();
	}

	/// <summary>
	/// Looks the achievement up by exact name among the achievement view models and returns its
	/// IsUnlocked flag; a name that is not found fails the assertion and yields false.
	/// </summary>
	private bool IsUnlocked(string achievementName)
	{
		//if content locking is not enabled, then always return true
		if(!ENABLE_CONTENT_LOCKING.Value)
		{
			return true;
		}

		bool result = false, 
			 isUnlocked = false;

		var achievements = QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel");
		foreach(var model in achievements)
		{
			if(model.Name.Equals(achievementName))
			{	
				isUnlocked = model.IsUnlocked;
				result = true;
				break;
			}
		}

		Assertion.Assert(result, "Achievement: " + achievementName + " not found! Perhaps a typo in the achievement name?");
		return isUnlocked;
	}
	
	/// <summary>
	/// Draws until the district's Id differs from exceptDistrict. With the default null,
	/// Equals(null) is false, so the first draw is taken.
	/// </summary>
	private void ResolveRandomDistrict(string exceptDistrict = null)
	{
		int randomIndex = -1;

		do
		{
			randomIndex = UnityEngine.Random.Range(0, currentDistrictSet.Count);
		}
		while (currentDistrictSet.GetAt(randomIndex).Id.Equals(exceptDistrict));

		SelectDistrict(randomIndex);
	}
	#endregion
	
	#region Data display
	/// <summary>
	/// Only the selector at selectedMapIndex is activated; the others are hidden.
	/// </summary>
	private void UpdateMapDisplay()
	{
		if (currentDistrictSet == null)
				return;
		mapNameLabel.text = currentDistrictSet.DisplayName;
		for (int i = 0; i < mapSelectors.Length; ++i)
		{
			if (i == selectedMapIndex)
			{
				mapSelectors[i].gameObject.Activate();
			}
			else
			{
				mapSelectors[i].gameObject.Deactivate();
			}
		}
		Signal signal = GameSignals.CHANGE_SETUP_BACKGROUND;
		// The signal object is shared, so parameters from an earlier dispatch are cleared before
		// the set Id is added as "Name".
		signal.ClearParameters();
		signal.AddParameter("Name", currentDistrictSet.Id);
		signal.Dispatch();
	}
	
	/// <summary>
	/// The static district data gives the name and bonus, and the district view model found by set
	/// and district Id gives the population, concerns and patrons.
	/// </summary>
	private void UpdateDistrictDisplay()
	{
		if (currentDistrictData == null)
			return;

		DistrictViewModel districtModel = ModelCenter.DistrictsManager.FindDistrict(currentDistrictSet.Id, currentDistrictData.Id);
		districtNameLabel.text = currentDistrictData.LocalizedDisplayName;
		populationLabel.text = TextUtils.AsCommaSeparated(districtModel.Population);
		
		// Only the first bonus is shown; its text depends on whether the candidate being set up is
		// the first candidate.
		CandidateBonusData bonusData = currentDistrictData.Bonuses.ElementAt(0);
		CandidateBonusType bonusType = CandidateBonusType.Convert(bonusData.Type);
		bonusLabel.text = bonusType.GenerateDisplay(bonusData, ModelCenter.CandidatesManager.CandidateForSetup.IsFirstCandidate());
		
		// Each concern fills the display at the same index, and both display arrays hold two
		// entries, so a district with more than two concerns runs past their end.
		for (int i = 0; i < districtModel.Concerns.Count; ++i)
		{
			ConcernViewModel concernModel = districtModel.Concerns[i];
			concernDisplays[i].UpdateDisplay(concernModel.Name, concernModel.Value);
			concernIconDisplays[i].UpdateDisplay(concernModel.Name);
		}
		
		patronsDisplay.Init(districtModel, ModelCenter.CandidatesManager.CandidateForSetup.Identifier);

		// A locked map shows no highlighted district.
		if(!isDistrictLocked)
		{
			mapSelectors[selectedMapIndex].HighlightSingleDistrict(currentDistrictData.Id, ModelCenter.CandidatesManager);
		}
		else
		{
			mapSelectors[selectedMapIndex].UnhighlightAll();
		}
	}

	private void OnLanguageChanged(ISignalParameters parameters)
	{
		UpdateMapDisplay();
		UpdateDistrictDisplay();
	}
	#endregion

	#region Interaction callbacks
	
	/// <summary>
	/// Public entry by district Id; the opponent's starting district is refused and the selection
	/// stays as it was.
	/// </summary>
	public void SelectDistrict(string districtId)
	{
		CandidateViewModel opponent = ModelCenter.CandidatesManager.CandidateForSetup.Opponent;
		if (districtId.Equals(opponent.StartingDistrict))
			return;
		
		selectedDistrictIndex = currentDistrictSet.ResolveIndex(districtId);
		UpdateSelectedDistrict();
	}
	
	private void SelectDistrict(int index)
	{
		selectedDistrictIndex = index;
		UpdateSelectedDistrict();
	}
	
	public void DoNextDistrict()
	{
		// Wraps around: with 5 districts, index 4 becomes 0, and if district 0 is the opponent's
		// start it moves on to 1.
		selectedDistrictIndex = (selectedDistrictIndex + 1) % currentDistrictSet.Count;
		if (currentDistrictSet.GetAt(selectedDistrictIndex).Id.Equals(ModelCenter.CandidatesManager.CandidateForSetup.Opponent.StartingDistrict))
			selectedDistrictIndex = (selectedDistrictIndex + 1) % currentDistrictSet.Count;
		UpdateSelectedDistrict();
	}
	
	public void DoPreviousDistrict()
	{
		int preIndex = selectedDistrictIndex - 1;
		// Index 0 wraps to the last district; the opponent's start is skipped once in the same way
		// as going forward.
		selectedDistrictIndex = preIndex < 0 ? currentDistrictSet.Count - 1 : preIndex;
		if (currentDistrictSet.GetAt(selectedDistrictIndex).Id.Equals(ModelCenter.CandidatesManager.CandidateForSetup.Opponent.StartingDistrict))
		{
			preIndex = selectedDistrictIndex - 1;
			selectedDistrictIndex = preIndex < 0 ? currentDistrictSet.Count - 1 : preIndex;
		}
		UpdateSelectedDistrict();
	}
	
	/// <summary>
	/// The district is resolved and shown before being committed as the candidate's starting
	/// district.
	/// </summary>
	private void UpdateSelectedDistrict()
	{
		ResolveCurrentDistrict();
		UpdateDistrictDisplay();
		ExecuteSetCandidateForSetupStartingDistrict(currentDistrictData.Id);
	}
	
	public void DoNextMap()
	{
		// With 3 selectors, index 2 wraps to 0.
		selectedMapIndex = (selectedMapIndex + 1) % mapSelectors.Length;
		DoSelectedMapChanged();
	}
	
	public void DoPreviousMap()
	{
		int preIndex = selectedMapIndex - 1;
		selectedMapIndex = preIndex < 0 ? mapSelectors.Length - 1 : preIndex;
		DoSelectedMapChanged();
	}

	/// <summary>
	/// Resolving the set first clamps the district index, so the district read afterwards is valid
	/// for the new set. The district is committed only if it is not the opponent's start. Locking
	/// runs before the district display so that the display sees the updated isDistrictLocked.
	/// </summary>
	private void DoSelectedMapChanged()
	{
		ResolveCurrentDistrictSet();
		ExecuteSetSelectedDistrictSet(currentDistrictSet.Id);
		UpdateMapDisplay();
		ResolveCurrentDistrict();
		CandidateViewModel opponent = ModelCenter.CandidatesManager.CandidateForSetup.Opponent;

		if(!currentDistrictData.Id.Equals(opponent.StartingDistrict))
		{
			ExecuteSetCandidateForSetupStartingDistrict(currentDistrictData.Id);
		}

		if(ModelCenter.SetupMode == OfflineSetupMode.Normal)
		{
			UpdateMapLocking();
		}
		UpdateDistrictDisplay();
	}

	private void UpdateMapLocking()
	{
		// Grey-out applies only in normal mode with locking enabled and a gated set whose
		// achievement is still locked; every other case removes the grey-out and unlocks the UI.
		if(ModelCenter.SetupMode == OfflineSetupMode.Normal && ENABLE_CONTENT_LOCKING.Value && currentDistrictSet.IsUnlockedWithAchievement && !IsUnlocked(currentDistrictSet.AchievementName))
		{
			mapSelectors[selectedMapIndex].GreyOut(colorOnly);
			ToggleUILock(true);
		}
		else
		{
			mapSelectors[selectedMapIndex].UnGreyOut();
			ToggleUILock(false);
		}
	}

	/// <summary>
	/// Locking disables district navigation and the Next button and swaps the district info row for
	/// the locked-text row.
	/// </summary>
	private void ToggleUILock(bool isLocked)
	{
		isDistrictLocked = isLocked;

		bool interactable = !isLocked;
		districtNext.interactable = interactable;
		districtPrev.interactable = interactable;
		nextButton.interactable = interactable;

		districtInfoRow.SetActive(interactable);
		lockedTextRow.SetActive(isLocked);

		if(isLocked)
		{
			// The "UnlockedWith" translation is used as a format string with the achievement name
			// as its argument.
			lockedText.text = string.Format(LocalizationCenter.GetTranslation("UnlockedWith"), currentDistrictSet.AchievementName);
			mapSelectors[selectedMapIndex].UnhighlightAll();
		}
	}
	#endregion

	#region View callbacks

	/// <summary>
	/// Runs once the set-selection command has completed, telling listeners the chosen district set
	/// changed.
	/// </summary>
	public override void SetSelectedDistrictSetExecuted()
	{	
		GameSignals.SELECTED_DISTRICT_SET_CHANGED.Dispatch();
	}
	
	/// <summary>
	/// Runs once the starting-district command has completed, telling listeners the starting
	/// district changed.
	/// </summary>
	public override void SetCandidateForSetupStartingDistrictExecuted()
	{
		GameSignals.STARTING_DISTRICT_SELECTION_CHANGED.Dispatch();
	}
	#endregion

	#region UI Button Logic

	/// <summary>
	/// Re-resolves set and district from the indices before committing. If the district is the
	/// opponent's start, DoNextDistrict moves past it and updates currentDistrictData. The panel
	/// then hands over to platform selection.
	/// </summary>
	public void DoNext()
	{
		ResolveCurrentDistrictSet();
		ResolveCurrentDistrict();
		if (currentDistrictData.Id.Equals(ModelCenter.CandidatesManager.CandidateForSetup.Opponent.StartingDistrict))
		{
			DoNextDistrict();
		}
		
		ExecuteSetCandidateForSetupStartingDistrict(currentDistrictData.Id);

		ExecuteSetSelectedDistrictSet(currentDistrictSet.Id);

		GameSignals.CLOSE_MAP_SELECTION_SETUP.Dispatch();
		GameSignals.OPEN_PLATFORM_SELECTION_SETUP.Dispatch();
	}
	
	public void DoBack()
	{
		// The highlight is cleared before leaving for candidate selection.
		mapSelectors[selectedMapIndex].UnhighlightAll();
		GameSignals.CLOSE_MAP_SELECTION_SETUP.Dispatch();
		GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.Dispatch();
	}
	
	public void DoRandom()
	{
		// In hotseat the map stays fixed and only the district is drawn again.
		if(ModelCenter.SetupMode == OfflineSetupMode.Normal)
		{
			ResolveRandomMap();
		}

		CandidateViewModel opponent = ModelCenter.CandidatesManager.CandidateForSetup.Opponent;
		ResolveRandomDistrict(opponent.StartingDistrict);
		
		UpdateMapDisplay();
		UpdateDistrictDisplay();
	}
	#endregion


	#region Setup Panel Visibility
	/// <summary>
	/// Clearing setup panels closes this panel by dispatching its close signal.
	/// </summary>
	private void OnClearSetupPanels(ISignalParameters parameters)
	{
		GameSignals.CLOSE_MAP_SELECTION_SETUP.Dispatch();
	}
	#endregion
}
