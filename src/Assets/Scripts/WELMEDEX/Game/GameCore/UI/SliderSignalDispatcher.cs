/*
 * Forwards a slider value as the "Value" parameter of one named signal. The signal is looked up
 * once in Awake, so the setter needs Awake to have run first.
 */
using U = UnityEngine;

using Common;
using Common.Signal;

namespace Game {
internal class SliderSignalDispatcher : U.MonoBehaviour {
  [U.SerializeField] private string signalName;
  private Signal signal;

  void Awake() {
    Assertion.AssertNotEmpty(signalName);
    signal = GameSignals.GetSignal(signalName);
  }

  public float Value {
    set {
      signal.ClearParameters();
      signal.AddParameter("Value", value);
      signal.Dispatch();
    }
  }
}
}
