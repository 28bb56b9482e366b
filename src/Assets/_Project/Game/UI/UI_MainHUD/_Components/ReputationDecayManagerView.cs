/*
 * Bridges game signals to the base view's commands: each listener added in Awake is removed in
 * OnDestroy, after the base class has done its own cleanup.
 */
using Common.Signal;
using Game;

// Applies the weekly reputation decay on PROCESS_REPUTATION_DECAY and clears its items when the decay screen closes.
public class ReputationDecayManagerView : ReputationDecayManagerViewViewBase {

	public override void Awake() {
		base.Awake();
		GameSignals.PROCESS_REPUTATION_DECAY.AddListener(OnProcessReputationDecay);
		GameSignals.CLEAR_REPUTATION_DECAY_ITEMS.AddListener(OnClearReputationDecayItems);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		GameSignals.PROCESS_REPUTATION_DECAY.RemoveListener(OnProcessReputationDecay);
		GameSignals.CLEAR_REPUTATION_DECAY_ITEMS.RemoveListener(OnClearReputationDecayItems);
	}

	private void OnProcessReputationDecay(ISignalParameters parameters) {
		ExecuteApplyReputationDecay();
		// Dispatched only after the apply command returns, so REPUTATION_DECAY_APPLIED listeners
		// run after the decay step.
		GameSignals.REPUTATION_DECAY_APPLIED.Dispatch();
	}

	private void OnClearReputationDecayItems(ISignalParameters parameters) {
		ExecuteClearDecayItems();
	}
}
