using Common;
using Common.Signal;

namespace Game {
// A panel opened and closed by signals: Open() shows the panel root, Close() hides it.
// Subclasses name their signals in Awake() (SetOpenSignal, SetCloseSignal, AddSignalListener);
// the object's SignalIntegrityHandler removes the listeners when it is destroyed.
[UnityEngine.RequireComponent(typeof(SignalIntegrityHandler))]
public class GuiPanelHandler : UnityEngine.MonoBehaviour {
  [UnityEngine.SerializeField] private UnityEngine.GameObject panelRoot;

  private SignalIntegrityHandler signalIntegrity;

  public virtual void Awake() {
    Assertion.AssertNotNull(panelRoot);
    signalIntegrity = GetComponent<SignalIntegrityHandler>();
    Assertion.AssertNotNull(signalIntegrity);
    panelRoot.SetActive(false);
  }

  protected void SetOpenSignal(Signal signal) {
    AddSignalListener(signal, Open);
  }

  protected void SetCloseSignal(Signal signal) {
    AddSignalListener(signal, Close);
  }

  public void AddSignalListener(Signal signal, Signal.SignalListener listener) {
    signalIntegrity.Add(signal, listener);
  }

  public virtual void Open(ISignalParameters parameters) {
    Open();
  }

  public virtual void Close(ISignalParameters parameters) {
    Close();
  }

  public virtual void Open() {
    panelRoot.SetActive(true);
  }

  public virtual void Close() {
    panelRoot.SetActive(false);
  }
}
}
