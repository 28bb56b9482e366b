/*
 * Drives the candidate-choice step of game setup: browsing a character list, picking a trait and a
 * flaw through two bonus selectors and an action through one action selector, and writing the
 * result to the candidate being set up. Characters come from a query in Start, so the browsing
 * methods rely on Start having run. Content locking hides a character's story and disables the
 * arrow and next buttons until its achievement is unlocked. In hotseat play the opponent's
 * character is skipped once the opponent has reached setup stage 1. Signal listeners are paired
 * between Awake and OnDestroy, and DoNext and DoPrevious hand control to the neighbouring setup
 * panels.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Query;
using Common.Signal;
using Game;
using System;

public class CandidateSelectionSetupView : CandidateSelectionSetupViewViewBase
{
	[SerializeField] private InputField nameField= null;
	[SerializeField] private Text storyLabel= null;
	[SerializeField] private CandidateActionSelector actionSelector= null;
	[SerializeField] private BonusSetSelector[] bonusSelectors= null;
	[SerializeField] private Button nextButton= null;
	[SerializeField] private Button traitNextButton = null;
	[SerializeField] private Button traitPreviousButton = null;
	[SerializeField] private Button flawNextButton = null;
	[SerializeField] private Button flawPreviousButton = null;
	[SerializeField] private Button actionNextButton = null;
	[SerializeField] private Button actionPreviousButton = null;
	[SerializeField] private Text backstoryLabel = null;
	[SerializeField] private ImageCollectionColorSetter teamColorSetter = null;

	/// <summary>
	/// Index into allCharacters of the character being shown; kept in step with
	/// currentCharacterData by Select and UpdateDisplayForCurrentCharacter.
	/// </summary>
	private int currentIndex;
	private CharacterStaticData currentCharacterData = null;
	/// <summary>
	/// Filled in Start and asserted non-empty; every modulo and random range below divides or
	/// ranges by its Length.
	/// </summary>
	private CharacterStaticData[] allCharacters = null;

	/// <summary>
	/// Read at each check, so locking can be switched without rebuilding this view.
	/// </summary>
	private readonly BoolGameVariable ENABLE_CONTENT_LOCKING = new BoolGameVariable("EnableContentLocking");

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(nameField);
		Assertion.AssertNotNull(storyLabel);
		Assertion.AssertNotNull(actionSelector);
		Assertion.Assert(bonusSelectors.Length > 0);
		Assertion.AssertNotNull(backstoryLabel);
		Assertion.AssertNotNull(teamColorSetter);

		currentIndex = 0;

		GameSignals.START_NEW_GAME.AddListener(ResetGame);
		GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);
		GameSignals.SELECTED_TRAITS_CHANGED.AddListener(UpdateStoryLabel);
		GameSignals.CLEAR_SETUP_PANELS.AddListener(OnClearSetupPanels);
		GameSignals.START_UI_SETUP.AddListener(OnStartUiSetup);
		GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.AddListener(OnOpenCandidateSelection);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.START_NEW_GAME.RemoveListener(ResetGame);
		GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
		GameSignals.SELECTED_TRAITS_CHANGED.RemoveListener(UpdateStoryLabel);
		GameSignals.CLEAR_SETUP_PANELS.RemoveListener(OnClearSetupPanels);
		GameSignals.START_UI_SETUP.RemoveListener(OnStartUiSetup);
		GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.RemoveListener(OnOpenCandidateSelection);
	}

	public override void Start()
	{
		base.Start();

		// Queried in Start rather than Awake; handlers that index allCharacters assume this has
		// already happened.
		allCharacters = QuerySystem.Query<CharacterStaticData[]>("GetAllCharacterStaticData");
		Assertion.Assert(allCharacters.Length > 0);

		backstoryLabel.text = LocalizationCenter.GetTranslation("Backstory");
	}

	private void ResetGame(ISignalParameters parameters)
	{
		// Picks a random character index and random bonuses but does not call Select, so the name
		// field and action selector are not refreshed here.
		currentIndex = ResolveRandomIndex();
		for (int i = 0 ; i < bonusSelectors.Length; i++)
		{
			bonusSelectors[i].SelectRandomEntry();
		}
		
		ApplyTraits();
	}

	private int ResolveIndex(string characterId)
	{
		for (int index = 0; index < allCharacters.Length; index++)
		{
			if (allCharacters[index].Id.Equals(characterId))
			{
				return index;
			}
		}
		
		Assertion.Assert(false, "Can't resolve index for " + characterId);
		return -1;
	}

	/// <summary>
	/// Starts at a random index in [0, Length) and, only when locking is on, walks forward with
	/// wrap-around past null or still-locked characters. Example: with 4 characters and a start of
	/// 3 that is locked, the next try is 0, then 1. The walk stops after 50 steps even if the entry
	/// it ends on is still locked, and with locking off the random index is returned untouched.
	/// When locking is on, currentCharacterData is also left on the last entry checked.
	/// </summary>
	private int ResolveRandomIndex()
	{
		int maxIndex = allCharacters.Length;
		int randNum = UnityEngine.Random.Range(0, maxIndex);
		int loopCount = 0;

		if (ENABLE_CONTENT_LOCKING.Value) //If content locking is not enabled, just short-circut this while loop.
		{
			currentCharacterData = allCharacters[randNum];
			while (loopCount < 50 && 
									(currentCharacterData == null || //Don't try to access the locked status on a null object! Let's prevent a null exception!
									(currentCharacterData.IsUnlockedWithAchievement == true && 
									CheckAchievementUnlock(currentCharacterData.AchievementName) == false)))
			{
				loopCount++;
				if (randNum == maxIndex-1)
				{
					randNum = 0;
				}
				else
				{
					randNum++;
				}				
 
				currentCharacterData = allCharacters[randNum];
			}

		}
		
		return randNum;
	}

	/// <summary>
	/// Write-only: assigning a name passes it straight to the player-name command without storing
	/// it here.
	/// </summary>
	public string NameValue { set { ExecuteSetPlayerCandidateName(value); } }

	/// <summary>
	/// Steps back with wrap-around: with 3 characters, index 0 becomes 2. Once the opponent has
	/// reached setup stage 1, an index holding the opponent's character is skipped by recursing, so
	/// 0 goes to 1 if character 2 is taken; the recursion ends at the first index whose Id differs
	/// from the opponent's.
	/// </summary>
	public void SelectPreviousCandidate()
	{
		int newIndex = currentIndex - 1;
		currentIndex = newIndex < 0 ? allCharacters.Length - 1 : newIndex;
		if (CandidatesManager.CandidateForSetup.Opponent.SetupStage >= 1)
		{
			CharacterStaticData characterData = allCharacters[currentIndex];
			if (characterData.Id.Equals(CandidatesManager.CandidateForSetup.Opponent.CharacterId))
			{
				SelectPreviousCandidate();
				return;
			}
		}

		Select(currentIndex);
	}

	/// <summary>
	/// Steps forward with wrap-around through the modulo: with 3 characters, index 2 becomes 0. The
	/// opponent's character is skipped by recursing, the same way as in SelectPreviousCandidate.
	/// </summary>
	public void SelectNextCandidate()
	{
		currentIndex = (currentIndex + 1) % allCharacters.Length;
		if (CandidatesManager.CandidateForSetup.Opponent.SetupStage >= 1)
		{
			CharacterStaticData characterData = allCharacters[currentIndex];
			if (characterData.Id.Equals(CandidatesManager.CandidateForSetup.Opponent.CharacterId))
			{
				SelectNextCandidate();
				return;
			}
		}

		Select(currentIndex);
	}

	/// <summary>
	/// Order matters: the character's default trait, flaw and action are put on the selectors
	/// before the id is written to the model and the display reads those selectors.
	/// </summary>
	private void Select(int index)
	{
		currentCharacterData = allCharacters[index];
		SetupDefaultCandidateAttributes();
		ExecuteSetPlayerCharacterId(currentCharacterData.Id);
		UpdateDisplay();
	}

	/// <summary>
	/// Selector 0 holds the trait and selector 1 the flaw; a null or empty default leaves that
	/// selector on its current entry.
	/// </summary>
	private void SetupDefaultCandidateAttributes()
	{
		if (string.IsNullOrEmpty(currentCharacterData.StartingTraitId) == false)
		{
			bonusSelectors[0].SelectNamedEntry(currentCharacterData.StartingTraitId);
		}
		if (string.IsNullOrEmpty(currentCharacterData.StartingFlawId) == false)
		{
			bonusSelectors[1].SelectNamedEntry(currentCharacterData.StartingFlawId);
		}
		if (string.IsNullOrEmpty(currentCharacterData.StartingAction) == false)
		{
			actionSelector.SelectNamedEntry(currentCharacterData.StartingAction);
		}
	}

	private void UpdateDisplay()
	{
		if (currentCharacterData != null)
		{
			nameField.text = currentCharacterData.Name;
			UpdateStoryLabel();
		}

		for (int i = 0 ; i < bonusSelectors.Length; i++)
		{
			bonusSelectors[i].UpdateDisplay();
		}
		actionSelector.UpdateDisplay();
	}

	/// <summary>
	/// Parameterless form, shared by UpdateDisplay and the signal overload below.
	/// </summary>
	private void UpdateStoryLabel ()
	{
		storyLabel.text = string.Empty;
		if (currentCharacterData != null)
		{
			// A locked character shows only the unlock hint, with the achievement name passed to
			// string.Format as its argument and three leading newlines, and the arrow buttons are
			// disabled. Otherwise each selected bonus adds its translated description followed by
			// a blank line.
			if (ENABLE_CONTENT_LOCKING.Value && currentCharacterData.IsUnlockedWithAchievement && CheckAchievementUnlock(currentCharacterData.AchievementName) == false) {
				storyLabel.text = string.Format("\n\n\n" + LocalizationCenter.GetTranslation("UnlockedWith"), currentCharacterData.AchievementName);
				ToggleButtonInteractability(false);
			} else {
				ToggleButtonInteractability(true);
				for (int i = 0; i < bonusSelectors.Length; i++)
				{
					BonusEntryData bonus = bonusSelectors[i].SelectedBonusEntry;
					storyLabel.text += LocalizationCenter.GetTranslation("TraitDescriptions/"+bonus.Id) + "\n\n";
				}
			}
		}
	}

	/// <summary>
	/// Also relabels the story heading so it reads as information while the character is locked and
	/// as the backstory otherwise.
	/// </summary>
	private void ToggleButtonInteractability (bool interactable) {
		//Toggle whether arrow buttons can be interacted with via legibility of option (less confusion for functionality)
		nextButton.interactable = interactable;
		traitPreviousButton.interactable = interactable;
		traitNextButton.interactable = interactable;
		flawPreviousButton.interactable = interactable;
		flawNextButton.interactable = interactable;
		actionPreviousButton.interactable = interactable;
		actionNextButton.interactable = interactable;
		if (interactable == true) {
			backstoryLabel.text = LocalizationCenter.GetTranslation("Backstory");
		} else {
			backstoryLabel.text = LocalizationCenter.GetTranslation("Information");
		}
	}

	/// <summary>
	/// Searches the queried achievement collection on each call and takes the first one whose name
	/// matches. A name not found trips the assertion and returns false, which counts as locked.
	/// </summary>
	private bool CheckAchievementUnlock(string achievementName) {
		if (ENABLE_CONTENT_LOCKING.Value == false) {
			return true; //If content locking is disabled, always return that the achievement is unlocked.			
		} else {
			bool foundAchievement = false;
			bool unlocked = false;

			ModelCollection<AchievementViewModel> model = QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel");
				foreach (var achievement in model) {
					if (achievement.Name.Equals(achievementName)) {
						unlocked = achievement.IsUnlocked;
						foundAchievement = true;
						break;
					}
				}

			Assertion.Assert(foundAchievement, "Achievement: " + achievementName + " not found! Perhaps a typo in the achievement name?");

			return unlocked;
		}
	}

	private void UpdateStoryLabel (ISignalParameters parameters)
	{
		UpdateStoryLabel();
	}

	/// <summary>
	/// Commits the chosen action, rebuilds traits and bonuses, and then expects exactly two
	/// bonuses, one per selector. This panel is closed before map selection is opened.
	/// </summary>
	public void DoNext()
	{		
		ExecuteSetCandidateForSetupUniqueAction(actionSelector.SelectedEntry.Id);
		ApplyTraits();
		Assertion.Assert(CandidatesManager.CandidateForSetup.Bonuses.Count == 2);
		GameSignals.CLOSE_CANDIDATE_SELECTION_SETUP.Dispatch();
		GameSignals.OPEN_MAP_SELECTION_SETUP.Dispatch();
	}

	/// <summary>
	/// Clears before adding, so repeated calls rebuild the lists instead of adding duplicates. Each
	/// selector adds its trait id and a matching bonus in the same order, which
	/// UpdateDisplayForCurrentCharacter relies on to pair Traits[i] with selector i. Does nothing
	/// while no candidate is being set up.
	/// </summary>
	private void ApplyTraits()
	{
		if (CandidatesManager.CandidateForSetup == null)
		{
			return;
		}
		ExecuteClearCandidateForSetupBonuses();
		ExecuteClearCandidateForSetupTraits();

		for (int i = 0 ; i < bonusSelectors.Length; i++)
		{
			ExecuteAddCandidateForSetupTrait(bonusSelectors[i].SelectedBonusEntry.Id);
			BonusEntryData bonusEntryData = bonusSelectors[i].SelectedBonusEntry;
			CandidateBonusViewModel cb = CandidateBonusController.CreateNonBindedCandidateBonus(bonusEntryData.Bonus);
			ExecuteAddCandidateForSetupBonus(cb);
		}
	}

	/// <summary>
	/// Single-player setup goes back to the title screen. In hotseat, manager index 0 returns to
	/// hotseat map selection; any other index switches the setup target back to Candidate1 and
	/// opens staff selection.
	/// </summary>
	public void DoPrevious()
	{
		if (CandidatesManager.ParentModelCenter.SetupMode == UiSetupMode.SinglePlayer)
		{
			GameSetupUtils.OpenTitleScreen();
			return;
		}

		GameSignals.CLOSE_CANDIDATE_SELECTION_SETUP.Dispatch();

		if (CandidatesManager.CandidateForSetup.ManagerIndex == 0)
		{
			GameSignals.OPEN_HOTSEAT_MAP_SELECTION_SETUP.Dispatch();	
		}
		else
		{
			ExecuteSetCandidateForSetup(CandidatesManager.Candidate1);
			GameSignals.OPEN_STAFF_SELECTION_SETUP.Dispatch();
		}
	}

	/// <summary>
	/// Select applies the character's defaults first, then the random action and bonuses replace
	/// them. UpdateDisplay runs again at the end because the one inside Select showed the selectors
	/// before they were randomized.
	/// </summary>
	public void DoRandom()
	{
		currentIndex = ResolveRandomIndex();
		Select(currentIndex);
		actionSelector.SelectRandomEntry();
		ExecuteSetCandidateForSetupUniqueAction(actionSelector.SelectedEntry.Id);
		bonusSelectors[0].SelectRandomEntry();
		bonusSelectors[1].SelectRandomEntry();
		ApplyTraits();
		UpdateDisplay();
	}

	private void OnLanguageChanged(ISignalParameters parameters)
	{
		UpdateDisplay();
	}

	private void OnClearSetupPanels(ISignalParameters parameters)
	{
		GameSignals.CLOSE_CANDIDATE_SELECTION_SETUP.Dispatch();
	}

	private void OnStartUiSetup(ISignalParameters parameters)
	{
		DoRandom();
	}

	/// <summary>
	/// Only the two known candidates change the colour scheme; any other value, including null,
	/// leaves the current colours.
	/// </summary>
	public override void CandidateForSetupChanged(CandidateViewModel newCandidate)
	{
		if (newCandidate == CandidatesManager.Candidate1)
		{
			teamColorSetter.Apply("FirstPlayer");
		}
		else if (newCandidate == CandidatesManager.Candidate2)
		{
			teamColorSetter.Apply("SecondPlayer");
		}
	}

	/// <summary>
	/// A candidate at setup stage 1 or above was already configured and is restored from the model;
	/// a fresh candidate gets a character different from the opponent's. ApplyTraits runs in both
	/// cases so the model matches the selectors.
	/// </summary>
	private void OnOpenCandidateSelection(ISignalParameters parameters)
	{
		if (CandidatesManager.CandidateForSetup.SetupStage >= 1)
		{
			UpdateDisplayForCurrentCharacter();
		}
		else
		{
			SelectDifferentCharacter();
		}

		ApplyTraits();
	}

	/// <summary>
	/// If the candidate's CharacterId matches no entry, currentIndex and currentCharacterData keep
	/// their previous values. The loop reads Traits[i] for each bonus, relying on ApplyTraits
	/// having written one trait per bonus.
	/// </summary>
	private void UpdateDisplayForCurrentCharacter()
	{
		for (int index = 0; index < allCharacters.Length; index++)
		{
			if (allCharacters[index].Id.Equals(CandidatesManager.CandidateForSetup.CharacterId))
			{
				currentIndex = index;
				currentCharacterData = allCharacters[index];
				break;
			}
		}
		for (int i = 0 ; i < CandidatesManager.CandidateForSetup.Bonuses.Count; i++)
		{
			bonusSelectors[i].SelectNamedEntry(CandidatesManager.CandidateForSetup.Traits[i]);
		}
		actionSelector.SelectNamedEntry(CandidatesManager.CandidateForSetup.UniqueAction);

		UpdateDisplay();
	}

	/// <summary>
	/// Keeps the current character when one is set and it differs from the opponent's. Otherwise it
	/// draws random indexes until the Id differs from the opponent's, so at least one such
	/// character must exist for the loop to end.
	/// </summary>
	private void SelectDifferentCharacter()
	{
		CandidateViewModel opponent = CandidatesManager.CandidateForSetup.Opponent;
		if (currentCharacterData != null && currentCharacterData.Id.Equals(opponent.CharacterId) == false)
		{
			return;
		}

		int index = -1;
		CharacterStaticData characterData = null;
		do
		{
			index = UnityEngine.Random.Range(0, allCharacters.Length);
			characterData = allCharacters[index];
		} while (characterData.Id.Equals(opponent.CharacterId));

		Select(index);
	}
}
