/*
 * Runs the loading of a saved game using signals and a loading flag. On LOAD_GAME it pushes an
 * input layer and starts a coroutine. That coroutine resets state, sets the flag, waits a frame,
 * unloads the selected district-set scene and the title mock scene if they are loaded, then
 * dispatches BEGIN_SETUP. A later DISTRICTS_LOADED that arrives while loading runs the
 * district-manager load and re-selects the district set. One frame after that, the input layer is
 * popped and EXECUTE_FINAL_SETUP is dispatched. MARK_LOADING_DONE clears the flag, which other
 * code reads through the "IsLoadingGame" query.
 */
using System.Collections;
using Common;
using Common.Query;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadSetupView : LoadSetupViewViewBase
{
	private bool loading;
	[SerializeField]
	private Image cover;
	[SerializeField]
	private DistrictsManagerResolverView districtsManagerResolverView;
	[SerializeField]
	private string inputLayerName;

    public override void Awake()
    {
        base.Awake();

		Assertion.AssertNotEmpty(inputLayerName);

		GameSignals.DISTRICTS_LOADED.AddListener(OnDistrictsLoaded);
		GameSignals.LOAD_GAME.AddListener(LoadGame);
		GameSignals.MARK_LOADING_DONE.AddListener(MarkLoadingDone);

		// The resolver reads the field when it is queried, so it always returns the current flag;
		// it is removed in OnDestroy.
		QuerySystem.RegisterResolver("IsLoadingGame", (IQueryRequest request, IMutableQueryResult result) =>
		 {
			 result.Set(loading);
		 });
    }

	public override void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.DISTRICTS_LOADED.RemoveListener(OnDistrictsLoaded);
		GameSignals.LOAD_GAME.RemoveListener(LoadGame);
		GameSignals.MARK_LOADING_DONE.RemoveListener(MarkLoadingDone);

		QuerySystem.RemoveResolver("IsLoadingGame");
	}

	private void LoadGame(ISignalParameters parameters)
	{
		InputLayerUtils.PushInputLayer(inputLayerName);

		StartCoroutine(DoResetGame());
	}

	private IEnumerator DoResetGame()
    {
		ExecuteReset();
		// The flag is set after ExecuteReset and before the one-frame wait.
		loading = true;
		yield return null;

		// If no district set is selected, there is no district scene to unload.
		if (!string.IsNullOrEmpty(ModelCenter.DistrictsManager.SelectedDistrictSet))
		{
			var scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(ModelCenter.DistrictsManager.SelectedDistrictSet);

			if (scene.isLoaded)
			{
				// The async unloads are not awaited; BEGIN_SETUP goes out in the same frame.
				UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(ModelCenter.DistrictsManager.SelectedDistrictSet);
			}
		}

		var titleMockScene = UnityEngine.SceneManagement.SceneManager.GetSceneByName("TitleMockGame");
		if (titleMockScene.isLoaded)
		{
			UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(titleMockScene);
		}

		GameSignals.BEGIN_SETUP.Dispatch();
	}

	private void OnDistrictsLoaded(ISignalParameters parameters)
	{
		// DISTRICTS_LOADED is ignored unless a load is in progress.
		if (loading)
		{
			ProcessLoad();

			ExecuteSetSelectedDistrictSet(ModelCenter.DistrictsManager.SelectedDistrictSet);

			StartCoroutine(DoFinalSetup());
		}
	}

	private IEnumerator DoFinalSetup()
	{
		yield return null;

		// If MARK_LOADING_DONE cleared the flag during the one-frame wait, neither the pop nor the
		// final-setup dispatch happens.
		if (loading)
		{
			InputLayerUtils.PopInputLayer(inputLayerName);

			GameSignals.EXECUTE_FINAL_SETUP.Dispatch();
		}
	}

	private void MarkLoadingDone(ISignalParameters parameters)
	{
		loading = false;
	}

	private static void ProcessLoad()
	{
		var signal = GameSignals.PROCESS_LOAD_DISTRICT_MANAGER;
		signal.ClearParameters();
		signal.Dispatch();

		GameSignals.TOGGLE_OFF_ALL_INFO.Dispatch();
		GameSignals.TOGGLE_OFF_ALL_ACTIONS.Dispatch();
	}
}
