/*
 * Drives a GuiPanelHandler through named game signals. Awake resolves the open and close names
 * into signals and hands them to the base class, and Open fires optional signals just before and
 * just after the base opening.
 */
using Common;

namespace Game {
public class SignalledGuiPanelHandler : GuiPanelHandler {
  [UnityEngine.SerializeField] private string openSignal;
  [UnityEngine.SerializeField] private string closeSignal;
  [UnityEngine.SerializeField] private string[] preOpenSignals;
  [UnityEngine.SerializeField] private string[] postOpenSignals;

  public override void Awake() {
    base.Awake();
    Assertion.AssertNotEmpty(openSignal);
    Assertion.AssertNotEmpty(closeSignal);
    SetOpenSignal(GameSignals.GetSignal(openSignal));
    SetCloseSignal(GameSignals.GetSignal(closeSignal));
  }

  public override void Open() {
    // Null arrays are skipped, and the signals fire in array order.
    if (preOpenSignals != null) {
      for (var i = 0; i < preOpenSignals.Length; ++i) {
        GameSignals.GetSignal(preOpenSignals[i]).Dispatch();
      }
    }

    base.Open();

    if (postOpenSignals != null) {
      for (var i = 0; i < postOpenSignals.Length; ++i) {
        GameSignals.GetSignal(postOpenSignals[i]).Dispatch();
      }
    }
  }
}
}
