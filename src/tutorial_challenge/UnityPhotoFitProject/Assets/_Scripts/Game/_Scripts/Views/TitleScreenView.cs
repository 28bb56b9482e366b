/*
 * Runs the title screen: it loads a background scene while the title is open, toggles an
 * input-blocking cover, and starts one- or two-player setup. Start signals request a scene
 * transition and pass a delegate, so the setup itself runs later inside
 * StartSinglePlayerGameTransitionAction or StartTwoPlayerGameTransitionAction. Both call
 * DoCommonSetupTransitionRoutines first, then set the setup mode and dispatch START_UI_SETUP.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Common;
using Common.Signal;
using Common.Utils;

using Game;

public class TitleScreenView : TitleScreenViewViewBase
{
    [SerializeField]
    private GameObject inputCover;

    /// <summary>
    /// OnOpen loads this scene additively behind the title, and it is unloaded when a new game
    /// starts.
    /// </summary>
    public const string MOCK_GAME_SCENE = "TitleMockGame";

    public override void Awake() 
    {
        base.Awake();

        Assertion.AssertNotNull(inputCover);

        GameSignals.START_NEW_ONE_PLAYER_GAME.AddListener(DoStartSinglePlayer);
        GameSignals.START_NEW_TWO_PLAYER_GAME.AddListener(DoStartTwoPlayer);
        GameSignals.OPEN_TITLE_SCREEN.AddListener(OnOpen);
        GameSignals.CLOSE_TITLE_SCREEN.AddListener(OnClose);

        GameSignals.APPLY_TITLE_COVER.AddListener(ApplyInputCover);
        GameSignals.REMOVE_TITLE_COVER.AddListener(RemoveInputCover);
    }

    public override void OnDestroy() 
    {
        base.OnDestroy();

        GameSignals.START_NEW_ONE_PLAYER_GAME.RemoveListener(DoStartSinglePlayer);
        GameSignals.START_NEW_TWO_PLAYER_GAME.RemoveListener(DoStartTwoPlayer);
        GameSignals.OPEN_TITLE_SCREEN.RemoveListener(OnOpen);
        GameSignals.CLOSE_TITLE_SCREEN.RemoveListener(OnClose);

        GameSignals.APPLY_TITLE_COVER.RemoveListener(ApplyInputCover);
        GameSignals.REMOVE_TITLE_COVER.RemoveListener(RemoveInputCover);
    }

    private void DoStartSinglePlayer(ISignalParameters parameters)
    {
        // REQUEST_SCENE_TRANSITION is a shared Signal, so its old parameters are cleared. The
        // setup method is handed over as a "TransitionAction" delegate instead of running now.
        Signal signal = GameSignals.REQUEST_SCENE_TRANSITION;
        signal.ClearParameters();
        signal.AddParameter("TransitionAction", new System.Action(StartSinglePlayerGameTransitionAction));
        signal.Dispatch();
    }

    private void DoStartTwoPlayer(ISignalParameters parameters)
    {
        Signal signal = GameSignals.REQUEST_SCENE_TRANSITION;
        signal.ClearParameters();
        signal.AddParameter("TransitionAction", new System.Action(StartTwoPlayerGameTransitionAction));
        signal.Dispatch();
    }

    private void StartSinglePlayerGameTransitionAction()
    {
        DoCommonSetupTransitionRoutines();

        ExecuteSetSetupMode(SetupMode.SinglePlayer);

        GameSignals.START_UI_SETUP.Dispatch();
    }

    private void StartTwoPlayerGameTransitionAction() 
    {
        DoCommonSetupTransitionRoutines();

        ExecuteSetSetupMode(SetupMode.TwoPlayer);

        GameSignals.START_UI_SETUP.Dispatch();
    }

    private void DoCommonSetupTransitionRoutines()
    {
        // Steps run in this order: announce the new game, reset the model, unload the previously
        // selected district-set scene if it is loaded, unload the title's background scene, then
        // begin setup, clear setup panels and close the title screen.
        GameSignals.START_NEW_GAME.Dispatch();

        ExecuteReset();

        // A null or empty district-set name means no map scene was chosen, so no scene is looked
        // up.
        if (!string.IsNullOrEmpty(ModelCenter.DistrictsManager.SelectedDistrictSet))
        {
            Scene scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(ModelCenter.DistrictsManager.SelectedDistrictSet);
            if (scene.isLoaded)
            {
                UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(scene);
            }
        }

        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(MOCK_GAME_SCENE);

        GameSignals.BEGIN_SETUP.Dispatch();
        GameSignals.CLEAR_SETUP_PANELS.Dispatch();
        GameSignals.CLOSE_TITLE_SCREEN.Dispatch();
    }

    private void OnOpen(ISignalParameters parameters)
    {
        // Opening, closing and REMOVE_TITLE_COVER all hide the cover; only APPLY_TITLE_COVER shows
        // it.
        inputCover.Deactivate();
        // Additive mode loads the background scene without unloading the scenes already open.
        UnityEngine.SceneManagement.SceneManager.LoadScene(MOCK_GAME_SCENE, LoadSceneMode.Additive);
    }

    private void ApplyInputCover(ISignalParameters parameters)
    {
        inputCover.Activate();
    }

    private void RemoveInputCover(ISignalParameters parameters)
    {
        inputCover.Deactivate();
    }

    private void OnClose(ISignalParameters parameters)
    {
        inputCover.Deactivate();
    }
}
