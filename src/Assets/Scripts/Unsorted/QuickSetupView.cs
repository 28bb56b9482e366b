/*
 * Drives a fixed setup without the title flow. One frame after Awake it resets the game, unless AI
 * optimization mode is on, and it resets again on RESET_GAME. Each DISTRICTS_LOADED leads, one
 * frame later, to selecting the configured district set and starting district and dispatching
 * EXECUTE_FINAL_SETUP.
 */
using UnityEngine;
using System.Collections;
using Common.Signal;
using Common.Query;
using UnityEngine.SceneManagement;
using Game;

public class QuickSetupView : QuickSetupViewViewBase
{
	[SerializeField] private string districtSetId;
	[SerializeField] private string startingDistrict;

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotEmpty(districtSetId);
		Assertion.AssertNotEmpty(startingDistrict);
		GameSignals.DISTRICTS_LOADED.AddListener(OnDistrictsLoaded);
		GameSignals.RESET_GAME.AddListener(ResetGame);

		StartCoroutine(BeginSetup());
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.DISTRICTS_LOADED.RemoveListener(OnDistrictsLoaded);
		GameSignals.RESET_GAME.RemoveListener(ResetGame);
	}

	private IEnumerator BeginSetup()
	{
		yield return null;

		if(!AiOptimization.IsAiOptimizationMode())
		{
			DoResetGame();
		}
	}

	private void ResetGame(ISignalParameters parameters)
	{
		Debug.Log("Triggering begin setup...");
		DoResetGame();
	}

	private void DoResetGame()
	{
		ExecuteReset();
		// Unloads the previously selected district-set scene before BEGIN_SETUP, but only when a
		// set is selected and its scene is loaded.
		if(!string.IsNullOrEmpty(ModelCenter.DistrictsManager.SelectedDistrictSet))
		{
			Scene scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(ModelCenter.DistrictsManager.SelectedDistrictSet);
			if(scene.isLoaded)
			{
				UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(scene);
			}
		}
		GameSignals.BEGIN_SETUP.Dispatch();
	}

	private void OnDistrictsLoaded(ISignalParameters parameters)
	{
		// No flag guards this, so every DISTRICTS_LOADED runs the final setup.
		StartCoroutine(DoFinalSetup());
	}

	private IEnumerator DoFinalSetup()
	{
		yield return null;
		ExecuteSetSelectedDistrictSet(districtSetId);
		ExecuteSetCandidateForSetupStartingDistrict(startingDistrict);
		GameSignals.EXECUTE_FINAL_SETUP.Dispatch();
	}
}
