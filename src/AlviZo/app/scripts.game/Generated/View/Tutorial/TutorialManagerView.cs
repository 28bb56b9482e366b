/*
 * Turns each tutorial request signal into one additively loaded tutorial scene. Awake subscribes
 * one closure per signal, and each closure passes that signal's own name as the set id. A request
 * is ignored while loadedSet holds a name; otherwise ExecuteOpen runs, and OpenExecuted loads the
 * scene named by TutorialManager.OpenedSet. UNLOAD_TUTORIAL unloads that scene and clears
 * loadedSet, which lets the next request through.
 */
using System.Collections.Generic;
using Common.Signal;
using Game;
using UnityEngine.SceneManagement;

// Opens the contextual tutorials: each Tutorial.* signal names a tutorial set, and the set's panel
// lives in the scene of the same name, which is loaded additively and unloaded on UNLOAD_TUTORIAL.
public class TutorialManagerView : TutorialManagerViewViewBase {

	private static readonly Signal[] TUTORIAL_SIGNALS = {
		GameSignals.TUTORIAL_WORLD_MAP,
		GameSignals.TUTORIAL_DISTRICT,
		GameSignals.TUTORIAL_DISTRICT_GRID,
		GameSignals.TUTORIAL_OVERLAY,
		GameSignals.TUTORIAL_MOVE,
		GameSignals.TUTORIAL_RALLY,
		GameSignals.TUTORIAL_CAMPAIGN,
		GameSignals.TUTORIAL_GIFT,
		GameSignals.TUTORIAL_RAISE_FUNDS,
		GameSignals.TUTORIAL_BRIBE,
		GameSignals.TUTORIAL_SPECIAL_ACTIONS,
		GameSignals.TUTORIAL_CANDIDATE_GENERATION,
		GameSignals.TUTORIAL_CANDIDATE_GENERATION_HQ,
		GameSignals.TUTORIAL_CANDIDATE_GENERATION_PLATFORM,
		GameSignals.TUTORIAL_CANDIDATE_GENERATION_STAFF,
		GameSignals.TUTORIAL_SCANDAL,
		GameSignals.TUTORIAL_CAPTURE,
		GameSignals.TUTORIAL_SALARY,
		GameSignals.TUTORIAL_REPLACE_STAFF,
		GameSignals.TUTORIAL_EVENT,
		GameSignals.TUTORIAL_WEEKEND_REPORT,
		GameSignals.TUTORIAL_LAST_DAY,
		GameSignals.TUTORIAL_UNDECIDED_VOTERS,
		GameSignals.TUTORIAL_DIFFICULTY
	};

	/// <summary>
	/// This list is kept in the same order as TUTORIAL_SIGNALS, because OnDestroy removes
	/// listeners[i] from TUTORIAL_SIGNALS[i]. An anonymous delegate can only be removed through its
	/// stored reference.
	/// </summary>
	private readonly List<Signal.SignalListener> listeners = new List<Signal.SignalListener>();

	private string loadedSet;

	public override void Awake() {
		base.Awake();
		for (int i = 0; i < TUTORIAL_SIGNALS.Length; ++i) {
			// The name is copied into a local declared inside the loop, so each closure captures
			// its own name instead of the shared loop counter.
			string setId = TUTORIAL_SIGNALS[i].Name;
			Signal.SignalListener listener = delegate(ISignalParameters parameters) {
				OnTutorialRequested(setId);
			};
			listeners.Add(listener);
			TUTORIAL_SIGNALS[i].AddListener(listener);
		}
		GameSignals.UNLOAD_TUTORIAL.AddListener(OnUnloadTutorial);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		for (int i = 0; i < TUTORIAL_SIGNALS.Length; ++i) {
			TUTORIAL_SIGNALS[i].RemoveListener(listeners[i]);
		}
		listeners.Clear();
		GameSignals.UNLOAD_TUTORIAL.RemoveListener(OnUnloadTutorial);
	}

	private void OnTutorialRequested(string setId) {
		if (!string.IsNullOrEmpty(loadedSet)) {
			// one tutorial at a time
			return;
		}
		ExecuteOpen(setId);
	}

	public override void OpenExecuted() {
		// An empty OpenedSet means the Open command left no set to show, so no scene loads and
		// loadedSet stays empty.
		if (string.IsNullOrEmpty(TutorialManager.OpenedSet)) {
			return;
		}
		loadedSet = TutorialManager.OpenedSet;
		UnityEngine.SceneManagement.SceneManager.LoadScene(loadedSet, LoadSceneMode.Additive);
	}

	private void OnUnloadTutorial(ISignalParameters parameters) {
		if (string.IsNullOrEmpty(loadedSet)) {
			return;
		}
		UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(loadedSet);
		// loadedSet is cleared at once, not when the asynchronous unload finishes, so a new
		// request can load its scene while the old one is still being unloaded.
		loadedSet = null;
	}
}
