using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Common;

namespace Game {
// Used by GUI elements such as panels, buttons, etc to respond to clicks.
internal class ToggleOnSelect : MonoBehaviour, IPointerClickHandler {
  [SerializeField] private Toggle toggle;

  void Awake() {
    Assertion.AssertNotNull(toggle);
  }

  public void OnPointerClick(PointerEventData eventData) {
    // Clicks only turn the toggle on, never off; UI_CLICKED then fires with cleared parameters.
    toggle.isOn = true;
    
    var signal = GameSignals.UI_CLICKED;
    signal.ClearParameters();
    signal.Dispatch();
  }
}
}
