/*
 * Drives the main info HUD: a top part with both candidates' small avatars, their names as hover
 * text and an overall reputation display, plus a group of info toggles, a set of selectables, the
 * view roots and a save/load button. Nothing here runs on its own; every change is a reaction to a
 * game signal. Awake checks the inspector wiring and subscribes to the signals, and OnDestroy
 * removes the same set of listeners. Setup shows the view roots and election day hides them again.
 */
using UnityEngine;
using UnityEngine.UI;

using Signal = Common.Signal.Signal;
using ISignalParameters = Common.Signal.ISignalParameters;

using Candlelight.UI;

using Common;

using Game;

public class MainInfoHudView : MainInfoHudViewViewBase
{
	[SerializeField]
	private GameObject[] viewRoots;

	[SerializeField]
	private ToggleGroup infoToggleGroup;

	[SerializeField]
	private Selectable[] selectables;

	//top part inspector wiring
	[SerializeField]
	private Image[] candidateAvatarIcons;

	[SerializeField]
	private OverallReputationDisplay overallReputationDisplay;
	
	[SerializeField]
	private HoverTextDispatcher[] candidateHoverText;
	
	[SerializeField]
	private HoverTextDispatcher undecidedHoverText;
	
	[SerializeField]
	private Button saveLoadButton;
	
	#region Unity lifecycle

	override public void Awake()
	{
		base.Awake();

		Assertion.Assert(viewRoots.Length > 0);
		Assertion.AssertNotNull(infoToggleGroup);
		Assertion.Assert(selectables.Length > 0);
		// Index 0 is used for Candidate1 and index 1 for Candidate2, so both arrays must hold
		// exactly two entries in that order.
		Assertion.Assert(candidateAvatarIcons.Length == 2);
		Assertion.Assert(candidateHoverText.Length == 2);
		Assertion.AssertNotNull(undecidedHoverText);
		Assertion.AssertNotNull(overallReputationDisplay);
				
		GameSignals.OPEN_MAIN_INFO_GRID.AddListener(UpdateDisplay);
		// A reputation change only runs the rate-based update of the reputation display, not the
		// full top-part refresh.
		GameSignals.REPUTATION_CHANGED.AddListener(UpdateDisplayByRate);
		GameSignals.GAME_SETUP_FINISHED.AddListener(UpdateDisplay);
		GameSignals.END_TURN_REQUESTED.AddListener(OnEndTurnRequested);
		GameSignals.TOGGLE_OFF_ALL_INFO.AddListener(ToggleOffAllInfo);
		GameSignals.ENABLE_ALL_INFO.AddListener(EnableToggles);
		GameSignals.DISABLE_ALL_INFO.AddListener(DisableToggles);
		GameSignals.BEGIN_SETUP.AddListener(OnBeginSetup);
		GameSignals.ELECTION_DAY.AddListener(OnElectionDay);
		GameSignals.ENABLE_TUTORIAL_MODE.AddListener(DisableSaveLoadButton);
		GameSignals.ENABLE_NORMAL_MODE.AddListener(EnableSaveLoadButton);
	}

	override public void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.OPEN_MAIN_INFO_GRID.RemoveListener(UpdateDisplay);
		GameSignals.REPUTATION_CHANGED.RemoveListener(UpdateDisplayByRate);
		GameSignals.GAME_SETUP_FINISHED.RemoveListener(UpdateDisplay);
		GameSignals.END_TURN_REQUESTED.RemoveListener(OnEndTurnRequested);
		GameSignals.TOGGLE_OFF_ALL_INFO.RemoveListener(ToggleOffAllInfo);
		GameSignals.ENABLE_ALL_INFO.RemoveListener(EnableToggles);
		GameSignals.DISABLE_ALL_INFO.RemoveListener(DisableToggles);
		GameSignals.BEGIN_SETUP.RemoveListener(OnBeginSetup);
		GameSignals.ELECTION_DAY.RemoveListener(OnElectionDay);
		GameSignals.ENABLE_TUTORIAL_MODE.RemoveListener(DisableSaveLoadButton);
		GameSignals.ENABLE_NORMAL_MODE.RemoveListener(EnableSaveLoadButton);
	}
	#endregion
	
	#region Data display

	/// <summary>
	/// Shared by OPEN_MAIN_INFO_GRID and GAME_SETUP_FINISHED; both rebuild the whole top part.
	/// </summary>
	private void UpdateDisplay(ISignalParameters parameters)
	{
		UpdateTopPart();
	}

	private void UpdateDisplayByRate(ISignalParameters parameters)
	{
		overallReputationDisplay.UpdateDisplayByRate();
	}

	/// <summary>
	/// Refreshes the candidates first, then the undecided text, then the overall reputation
	/// display.
	/// </summary>
	private void UpdateTopPart()
	{
		UpdateCandidateDisplays();
		UpdateUndecidedTextDisplay(undecidedHoverText);
		overallReputationDisplay.UpdateDisplay();
	}

	private void UpdateCandidateDisplays()
	{
		CandidateViewModel candidate1 = ModelCenter.CandidatesManager.Candidate1;
		CandidateViewModel candidate2 = ModelCenter.CandidatesManager.Candidate2;

		UpdateCandidateDisplay(candidate1, candidateAvatarIcons[0]);
		UpdateCandidateDisplay(candidate2, candidateAvatarIcons[1]);
		UpdateCandidateTextDisplay(candidate1, candidateHoverText[0]);
		UpdateCandidateTextDisplay(candidate2, candidateHoverText[1]);
	}
	
	private void UpdateCandidateDisplay(CandidateViewModel candidate, Image avatar)
	{
		// The sprite is resolved by the avatar key through the small-avatar lookup, not the
		// full-size one used elsewhere.
		avatar.sprite = SpritePool.ResolveSprite("GetSmallCharacterAvatarSprite", candidate.CharacterAvatar);
	}
	
	private void UpdateCandidateTextDisplay(CandidateViewModel candidate, HoverTextDispatcher hoverText)
	{
		// The candidate's name becomes the hover text for that avatar.
		hoverText.ExplicitText = candidate.Name;
	}
	
	private void UpdateUndecidedTextDisplay(HoverTextDispatcher hoverText)
	{
		string undecidedText = LocalizationCenter.GetTranslation("Undecided");
	}
	#endregion

	#region Toggles

	private void ToggleOffAllInfo(ISignalParameters parameters)
	{
		infoToggleGroup.SetAllTogglesOff();
	}
	
	/// <summary>
	/// Ending a turn closes every open info toggle, the same effect as TOGGLE_OFF_ALL_INFO.
	/// </summary>
	private void OnEndTurnRequested(ISignalParameters parameters)
	{
		infoToggleGroup.SetAllTogglesOff();
	}
	
	/// <summary>
	/// Only the interactable flag is changed; the toggles keep their on/off state.
	/// </summary>
	private void EnableToggles(ISignalParameters parameters)
	{
		for (int i = 0; i < selectables.Length; ++i)
		{
			Selectable selectable = selectables[i];
			selectable.interactable = true;
		}
	}
	
	private void DisableToggles(ISignalParameters parameters)
	{
		for (int i = 0; i < selectables.Length; ++i)
		{
			Selectable selectable = selectables[i];
			selectable.interactable = false;
		}
	}
	#endregion

	#region Visibility
	
	/// <summary>
	/// Every view root is shown again and all toggles are switched off, so setup starts with no
	/// info panel open.
	/// </summary>
	private void OnBeginSetup(ISignalParameters parameters)
	{
		for (int i = 0; i < viewRoots.Length; ++i)
		{
			viewRoots[i].Activate();
		}

		infoToggleGroup.SetAllTogglesOff();
	}
	
	/// <summary>
	/// The roots stay hidden until the next BEGIN_SETUP activates them.
	/// </summary>
	private void OnElectionDay(ISignalParameters parameters)
	{
		for (int i = 0; i < viewRoots.Length; ++i)
		{
			viewRoots[i].Deactivate();
		}
	}
	#endregion
	
	/// <summary>
	/// Tutorial mode blocks save/load and normal mode allows it again.
	/// </summary>
	private void DisableSaveLoadButton(ISignalParameters parameters)
	{
		saveLoadButton.interactable = false;
	}

	private void EnableSaveLoadButton(ISignalParameters parameters)
	{
		saveLoadButton.interactable = true;
	}
}
