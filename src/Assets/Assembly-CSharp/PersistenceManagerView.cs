/*
 * Runs the three loading phases for a saved game, each triggered by its own signal: candidates,
 * the district manager, and the work after the map is loaded. Each handler asserts that a save
 * file name is set before executing its command. Only the last phase dispatches MARK_LOADING_DONE,
 * and only after its command runs.
 */
using Common.Signal;

public class PersistenceManagerView : PersistenceManagerViewViewBase {

	public override void Awake() {
		base.Awake();
		Game.GameSignals.PROCESS_LOAD_CANDIDATES.AddListener(OnProcessLoadCandidates);
		Game.GameSignals.PROCESS_LOAD_DISTRICT_MANAGER.AddListener(OnProcessLoad);
		Game.GameSignals.PROCESS_LOAD_AFTER_MAP_LOADED.AddListener(OnProcessLoadAfterMapLoaded);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		Game.GameSignals.PROCESS_LOAD_CANDIDATES.RemoveListener(OnProcessLoadCandidates);
		Game.GameSignals.PROCESS_LOAD_DISTRICT_MANAGER.RemoveListener(OnProcessLoad);
		Game.GameSignals.PROCESS_LOAD_AFTER_MAP_LOADED.RemoveListener(OnProcessLoadAfterMapLoaded);
	}

	private void OnProcessLoadCandidates(ISignalParameters parameters) {
		Assertion.AssertNotEmpty(PersistenceManager.FileName);
		ExecuteProcessLoadCandidates();
	}

	private void OnProcessLoad(ISignalParameters parameters) {
		Assertion.AssertNotEmpty(PersistenceManager.FileName);
		ExecuteProcessLoad();
	}

	private void OnProcessLoadAfterMapLoaded(ISignalParameters parameters) {
		Assertion.AssertNotEmpty(PersistenceManager.FileName);
		ExecuteProcessLoadAfterMapLoaded();
		Game.GameSignals.MARK_LOADING_DONE.Dispatch();
	}
}
