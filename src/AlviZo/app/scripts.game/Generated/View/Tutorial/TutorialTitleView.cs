using Common.Signal;
using Game;

// Title screen side of the tutorials: the tutorial mode turns them on afresh, quick play turns them off.
public class TutorialTitleView : TutorialTitleViewViewBase {

	public override void Awake() {
		base.Awake();
		GameSignals.ENABLE_TUTORIAL_MODE.AddListener(OnEnableTutorialMode);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		GameSignals.ENABLE_TUTORIAL_MODE.RemoveListener(OnEnableTutorialMode);
	}

	private void OnEnableTutorialMode(ISignalParameters parameters) {
		ExecuteSetTutorialsEnabled(true);
		ExecuteResetTutorialsForThisSession();
	}

	public void DisableTutorials() {
		ExecuteSetTutorialsEnabled(false);
	}
}
