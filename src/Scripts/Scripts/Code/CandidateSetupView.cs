/*
 * Runs the shared backdrop of game setup. It shows the candidate splash for whichever candidate
 * CandidatesManager currently has under setup and refreshes each part of it when its setup signal
 * fires. OnStartSetup pushes a setup input layer and raises a named tutorial signal, and
 * OnGameSetupFinished pops that layer only if the push happened; setupThroughUiScreens links the
 * two. Opening the candidate, map and platform panels advances the candidate's setup stage one
 * frame later through coroutines, while staff selection advances it at once. Each listener added
 * in Awake has a matching removal in OnDestroy.
 */
using UnityEngine;
using Common;
using Common.Signal;
using Game;
using Common.Query;
using System.Collections;

public class CandidateSetupView : CandidateSetupViewViewBase
{
	[SerializeField] private GameObject viewRoot = null;
	[SerializeField] private GameObject background = null;
	[SerializeField] private CandidateSplashDisplay candidateDisplay = null;

	/// <summary>
	/// Passed to the candidate display whenever the candidate changes; asserted set in Awake.
	/// </summary>
	[SerializeField] private Material colorOnlyMaterial;

	[SerializeField] private CandidateSetupSplashHandler candidateSplashHandler;
	[SerializeField] private ImageCollectionColorSetter teamColorSetter = null;
	
	/// <summary>
	/// Name used for both the push and the pop, so the two calls must stay paired.
	/// </summary>
	private const string SETUP_INPUT_LAYER = "SetupInputLayer";
	/// <summary>
	/// Looked up by name through GameSignals when setup starts, so it can be changed per scene
	/// without code changes.
	/// </summary>
	[SerializeField] private string tutorialSignal = "Tutorial.CandidateGeneration";
	/// <summary>
	/// True from DoSetupPreparation until OnGameSetupFinished, so the input layer is popped once
	/// and only if it was pushed here.
	/// </summary>
	private bool setupThroughUiScreens = false;

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(viewRoot);
		Assertion.AssertNotNull(background);
		Assertion.AssertNotNull(candidateDisplay);
		Assertion.AssertNotEmpty(tutorialSignal);
		Assertion.AssertNotNull(colorOnlyMaterial);
		Assertion.AssertNotNull(candidateSplashHandler);
		Assertion.AssertNotNull(teamColorSetter);

		GameSignals.START_UI_SETUP.AddListener(OnStartSetup);
		GameSignals.OPEN_HOTSEAT_MAP_SELECTION_SETUP.AddListener(OnTwoPlayerMapSelection);
		// OPEN_CANDIDATE_SELECTION_SETUP has a second listener, SetCandidateSelectionStage,
		// further down; both run for the same signal.
		GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.AddListener(OnOpenCandidateSelection);
		GameSignals.CANDIDATE_SELECTION_CHANGED.AddListener(UpdateCandidateDisplay);
		GameSignals.SELECTED_DISTRICT_SET_CHANGED.AddListener(UpdateMapDisplay);
		GameSignals.STARTING_DISTRICT_SELECTION_CHANGED.AddListener(UpdateStartingDistrictDisplay);
		GameSignals.SELECTED_TRAITS_CHANGED.AddListener(OnTraitsChanged);
		GameSignals.CANDIDATE_ACTION_CHANGED.AddListener(OnCandidateActionChanged);
		GameSignals.ISSUES_SELECTION_CHANGED.AddListener(UpdateIssuesDisplay);
		GameSignals.STARTING_FUNDS_CHANGED.AddListener(UpdateStartingFundsDisplay);
		GameSignals.STAFF_SELECTION_IN_SETUP_CHANGED.AddListener(UpdateStaffDisplay);
		GameSignals.CLEAR_SETUP_PANELS.AddListener(ClosePanel);
		GameSignals.GAME_SETUP_FINISHED.AddListener(OnGameSetupFinished);
		GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.AddListener(SetCandidateSelectionStage);
		GameSignals.OPEN_MAP_SELECTION_SETUP.AddListener(SetMapAndDistrictSelectionStage);
		GameSignals.OPEN_PLATFORM_SELECTION_SETUP.AddListener(SetPlatformSelectionStage);
		GameSignals.OPEN_STAFF_SELECTION_SETUP.AddListener(SetStaffSelectionStage);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.START_UI_SETUP.RemoveListener(OnStartSetup);
		GameSignals.OPEN_HOTSEAT_MAP_SELECTION_SETUP.RemoveListener(OnTwoPlayerMapSelection);
		GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.RemoveListener(OnOpenCandidateSelection);
		GameSignals.CANDIDATE_SELECTION_CHANGED.RemoveListener(UpdateCandidateDisplay);
		GameSignals.SELECTED_DISTRICT_SET_CHANGED.RemoveListener(UpdateMapDisplay);
		GameSignals.STARTING_DISTRICT_SELECTION_CHANGED.RemoveListener(UpdateStartingDistrictDisplay);
		GameSignals.SELECTED_TRAITS_CHANGED.RemoveListener(OnTraitsChanged);
		GameSignals.CANDIDATE_ACTION_CHANGED.RemoveListener(OnCandidateActionChanged);
		GameSignals.ISSUES_SELECTION_CHANGED.RemoveListener(UpdateIssuesDisplay);
		GameSignals.STARTING_FUNDS_CHANGED.RemoveListener(UpdateStartingFundsDisplay);
		GameSignals.STAFF_SELECTION_IN_SETUP_CHANGED.RemoveListener(UpdateStaffDisplay);
		GameSignals.CLEAR_SETUP_PANELS.RemoveListener(ClosePanel);
		GameSignals.GAME_SETUP_FINISHED.RemoveListener(OnGameSetupFinished);
		GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.RemoveListener(SetCandidateSelectionStage);
		GameSignals.OPEN_MAP_SELECTION_SETUP.RemoveListener(SetMapAndDistrictSelectionStage);
		GameSignals.OPEN_PLATFORM_SELECTION_SETUP.RemoveListener(SetPlatformSelectionStage);
		GameSignals.OPEN_STAFF_SELECTION_SETUP.RemoveListener(SetStaffSelectionStage);
	}

	/// <summary>
	/// Starts the splash blank and binds the splash handler to whichever candidate is under setup
	/// at that moment.
	/// </summary>
	public override void InitializeCandidatesExecuted()
	{
		candidateDisplay.ShowAsEmpty();
		candidateSplashHandler.Init(CandidatesManager.CandidateForSetup);
	}

	/// <summary>
	/// Every display refresh below reads CandidatesManager.CandidateForSetup when the signal
	/// arrives, not a candidate carried in the signal parameters.
	/// </summary>
	private void UpdateCandidateDisplay(ISignalParameters parameters)
	{
		candidateDisplay.UpdateCandidateDisplay(CandidatesManager.CandidateForSetup, colorOnlyMaterial);
	}

	private void UpdateMapDisplay(ISignalParameters parameters)
	{
		candidateDisplay.UpdateMapDisplay(CandidatesManager.CandidateForSetup);
	}

	private void UpdateStartingDistrictDisplay(ISignalParameters parameters)
	{
		candidateDisplay.UpdateStartingDistrictDisplay(CandidatesManager.CandidateForSetup);
	}

	private void UpdateIssuesDisplay(ISignalParameters parameters)
	{
		candidateDisplay.UpdatePlatformDisplays(CandidatesManager.CandidateForSetup);
	}

	private void UpdateStartingFundsDisplay(ISignalParameters parameters)
	{
		candidateDisplay.UpdateStartingFundsDisplay(CandidatesManager.CandidateForSetup);
	}

	private void UpdateStaffDisplay(ISignalParameters parameters)
	{
		candidateDisplay.UpdateStaffDisplays(CandidatesManager.CandidateForSetup);
	}

	/// <summary>
	/// Setup always begins on Candidate1. The splash root is shown only in single-player mode and
	/// hidden otherwise, while the background is shown in every mode.
	/// </summary>
	private void OnStartSetup(ISignalParameters parameters)
	{
		ExecuteSetCandidateForSetup(CandidatesManager.Candidate1);
		if (CandidatesManager.ParentModelCenter.SetupMode == UiSetupMode.SinglePlayer)
		{
			viewRoot.Activate();
		}
		else
		{
			viewRoot.Deactivate();
		}
		background.Activate();
		// Deactivating and then activating the blur re-triggers it even if it was already on.
		GameSignals.DEACTIVATE_BLUR_UI_CAMERA.Dispatch();
		GameSignals.ACTIVATE_BLUR_UI_CAMERA.Dispatch();
		DoSetupPreparation();
		
	}
	
	private void DoSetupPreparation()
	{
		InputLayerUtils.PushInputLayer(SETUP_INPUT_LAYER);
		setupThroughUiScreens = true;
		GameSignals.GetSignal(tutorialSignal).Dispatch();
	}

	private void ClosePanel(ISignalParameters parameters)
	{
		viewRoot.Deactivate();
	}

	/// <summary>
	/// Can run after a setup that did not pass through OnStartSetup; the flag check then leaves the
	/// input layer stack alone. Clearing the flag makes a second finish signal a no-op for the
	/// stack.
	/// </summary>
	private void OnGameSetupFinished(ISignalParameters parameters)
	{
		background.Deactivate();
		if (setupThroughUiScreens)
		{
			InputLayerUtils.PopInputLayer(SETUP_INPUT_LAYER);
			setupThroughUiScreens = false;
		}
	}

	private void OnTraitsChanged(ISignalParameters parameters)
	{
		// The unboxing cast throws if "Index" is absent or not an int, while the as-cast yields
		// null for a missing or mistyped "BonusEntryData".
		int index = (int) parameters.GetParameter("Index");
		BonusEntryData bonus = parameters.GetParameter("BonusEntryData") as BonusEntryData;
		candidateDisplay.UpdateTraitDisplay(index, bonus);
	}

	private void OnCandidateActionChanged(ISignalParameters parameters)
	{
		// A missing or non-string "Action" parameter reaches the display as null.
		string action = parameters.GetParameter("Action") as string;
		candidateDisplay.UpdateAbilityDisplay(action);
	}

	private void OnTwoPlayerMapSelection(ISignalParameters parameters)
	{
		viewRoot.Deactivate();
	}

	private void OnOpenCandidateSelection(ISignalParameters parameters)
	{
		viewRoot.Activate();
		// A candidate without a starting district is shown empty.
		if (string.IsNullOrEmpty(CandidatesManager.CandidateForSetup.StartingDistrict))
		{
			candidateDisplay.ShowAsEmpty();
		}
	}

	/// <summary>
	/// Null is ignored. Candidate1 and Candidate2 get their own colour scheme, and the splash
	/// handler is re-bound to the candidate under setup so later UpdateDisplay calls read the new
	/// one.
	/// </summary>
	public override void CandidateForSetupChanged(CandidateViewModel newCandidate)
	{
		if (newCandidate == null)
		{
			return;
		}

		if (newCandidate == CandidatesManager.Candidate1)
		{
			teamColorSetter.Apply("FirstPlayer");
		}
		else if (newCandidate == CandidatesManager.Candidate2)
		{
			teamColorSetter.Apply("SecondPlayer");
		}

		candidateSplashHandler.Init(CandidatesManager.CandidateForSetup);
	}

	private void SetCandidateSelectionStage(ISignalParameters parameters)
	{
		//Display update on the next frame to ensure that all dependencies are set in the proper sequence
		StartCoroutine(SetCandidateSelectionStageLater());
	}

	private IEnumerator SetCandidateSelectionStageLater()
	{
		//Wait a frame
		yield return null;
		ExecuteSetCandidateForSetupStage((int) CandidateSetupStage.CandidateSelection);
		candidateSplashHandler.UpdateDisplay();
	}

	private void SetMapAndDistrictSelectionStage(ISignalParameters parameters)
	{
		//Display update on the next frame to ensure that all dependencies are set in the proper sequence
		StartCoroutine(SetMapAndDistrictSelectionStageLater());
	}

	private IEnumerator SetMapAndDistrictSelectionStageLater()
	{
		//Wait a frame
		yield return null;
		ExecuteSetCandidateForSetupStage((int) CandidateSetupStage.MapAndStartingDistrictSelection);
		candidateSplashHandler.UpdateDisplay();
	}

	private void SetPlatformSelectionStage(ISignalParameters parameters)
	{
		//Display update on the next frame to ensure that all dependencies are set in the proper sequence
		StartCoroutine(SetPlatformSelectionStageLater());
	}

	private IEnumerator SetPlatformSelectionStageLater()
	{
		//Wait a frame
		yield return null;
		ExecuteSetCandidateForSetupStage((int) CandidateSetupStage.PlatformSelection);
		candidateSplashHandler.UpdateDisplay();
	}

	/// <summary>
	/// Runs in the same frame, unlike the three stage setters above that wait one frame.
	/// </summary>
	private void SetStaffSelectionStage(ISignalParameters parameters)
	{
		ExecuteSetCandidateForSetupStage((int) CandidateSetupStage.StaffSelection);
		candidateSplashHandler.UpdateDisplay();
	}

	/// <summary>
	/// Redraws the splash each time the base class reports that a bonus was added to the candidate
	/// under setup.
	/// </summary>
	public override void AddCandidateForSetupBonusExecuted()
	{
		candidateSplashHandler.UpdateDisplay();
	}
}
