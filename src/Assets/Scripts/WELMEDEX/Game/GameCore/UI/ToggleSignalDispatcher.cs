/*
 * Maps a toggle value to one of two named signals, dispatching signalOnTrue on true and
 * signalOnFalse on false. A null or empty name means nothing is dispatched.
 */
using U = UnityEngine;

namespace Game {
public class ToggleSignalDispatcher : U.MonoBehaviour {
  [U.SerializeField] private string signalOnTrue;
  [U.SerializeField] private string signalOnFalse;

  public bool ToggleValue {
    set {
      if (value) {
        if (!string.IsNullOrEmpty(signalOnTrue)) {
          GameSignals.GetSignal(signalOnTrue).Dispatch();
        }
      } else {
        if (!string.IsNullOrEmpty(signalOnFalse)) {
          GameSignals.GetSignal(signalOnFalse).Dispatch();
        }
      }
    }
  }
}
}
