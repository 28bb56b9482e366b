using System.Collections.Generic;
using Common;
using Common.Signal;

namespace Game {
// A panel opened and closed by signals: Open() shows the panel root, Close() hides it.
// Subclasses name their signals in Awake() (SetOpenSignal, SetCloseSignal, AddSignalListener);
// the listeners are removed when the handler is destroyed.
public class GuiPanelHandler : UnityEngine.MonoBehaviour {
  [UnityEngine.SerializeField] private UnityEngine.GameObject panelRoot;

  private readonly List<KeyValuePair<Signal, Signal.SignalListener>> listeners = new List<KeyValuePair<Signal, Signal.SignalListener>>();

  public virtual void Awake() {
    Assertion.AssertNotNull(panelRoot);
    panelRoot.SetActive(false);
  }

  public virtual void OnDestroy() {
    for (var i = 0; i < listeners.Count; ++i) {
      listeners[i].Key.RemoveListener(listeners[i].Value);
    }
    listeners.Clear();
  }

  protected void SetOpenSignal(Signal signal) {
    AddSignalListener(signal, Open);
  }

  protected void SetCloseSignal(Signal signal) {
    AddSignalListener(signal, Close);
  }

  public void AddSignalListener(Signal signal, Signal.SignalListener listener) {
    signal.AddListener(listener);
    listeners.Add(new KeyValuePair<Signal, Signal.SignalListener>(signal, listener));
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
