/*
 * Sends a slider value on the shared BROADCAST_VALUE signal, tagged with this component's
 * receiverId so that listeners can tell which receiver the value is for.
 */
using UnityEngine;

using Common;
using Common.Signal;

namespace Game {
internal class SliderValueBroadcaster : MonoBehaviour {
  [SerializeField] private string receiverId;

  void Awake() {
    Assertion.AssertNotEmpty(receiverId);
  }

  public float BroadcastValue {
    set {
      var signal = GameSignals.BROADCAST_VALUE;
      signal.ClearParameters();
      signal.AddParameter("ReceiverId", receiverId);
      signal.AddParameter("Value", value);
      signal.Dispatch();
    }
  }
}
}
