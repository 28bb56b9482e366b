using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game {
// When the controller toggle is on, all child toggles will be on.
// When all child toggles are on, the controller toggle will be on.
public class ToggleAllHandler : MonoBehaviour {
  [SerializeField] private Toggle controllerToggle;
  [SerializeField] private Toggle[] childToggles;

  /// <summary>
  /// Only turning the controller on is propagated; turning it off leaves the children unchanged.
  /// </summary>
  public bool ToggleValue {
    set {
      if (value) {
        for (int i = 0; i < childToggles.Length; ++i) {
          childToggles[i].isOn = true;
        }
      }
    }
  }

  /// <summary>
  /// The passed value is ignored; the controller is recomputed from all children.
  /// </summary>
  public bool ChildToggleValue {
    set {
      controllerToggle.isOn = IsAllChildrenOn();
    }
  }

  void Awake() {
    Assertion.AssertNotNull(controllerToggle);
  }

  private bool IsAllChildrenOn() {
    for (int i = 0; i < childToggles.Length; ++i) {
      if (!childToggles[i].isOn) {
        return false;
      }
    }
    return true;
  }
}

}
