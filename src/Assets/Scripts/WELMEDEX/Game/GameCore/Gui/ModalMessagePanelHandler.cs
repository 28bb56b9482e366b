using Common;
using Common.Signal;

namespace Game {
// The modal message: SHOW_MODAL_MESSAGE opens it with its "Title" and "Message" and the names of the signals its two
// buttons dispatch ("ModalChoice1", "ModalChoice2"); a button closes it, as CLOSE_MODAL_MESSAGE does.
public class ModalMessagePanelHandler : GuiPanelHandler {
  [UnityEngine.SerializeField] private UnityEngine.UI.Text titleLabel;
  [UnityEngine.SerializeField] private UnityEngine.UI.Text messageLabel;

  private string choice1;
  private string choice2;

  public override void Awake() {
    base.Awake();
    Assertion.AssertNotNull(titleLabel);
    Assertion.AssertNotNull(messageLabel);
    SetOpenSignal(GameSignals.SHOW_MODAL_MESSAGE);
    SetCloseSignal(GameSignals.CLOSE_MODAL_MESSAGE);
  }

  public override void Open(ISignalParameters parameters) {
    titleLabel.text = parameters.GetParameter("Title") as string;
    messageLabel.text = parameters.GetParameter("Message") as string;
    choice1 = parameters.HasParameter("ModalChoice1") ? parameters.GetParameter("ModalChoice1") as string : null;
    choice2 = parameters.HasParameter("ModalChoice2") ? parameters.GetParameter("ModalChoice2") as string : null;
    base.Open(parameters);
  }

  // The buttons.
  public void SelectChoice1() {
    Select(choice1);
  }

  public void SelectChoice2() {
    Select(choice2);
  }

  private void Select(string signalName) {
    Close();
    if (!string.IsNullOrEmpty(signalName)) {
      GameSignals.GetSignal(signalName).Dispatch();
    }
  }
}
}
