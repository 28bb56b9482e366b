using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game {
// This toggle enforece at least one toggle to be turned on among a toggle set. When user 
// accidently turns off other toggles in the toggle group and no toggle is enabled, it toggle the 
// one set as default.
public class ToggleAtLeastOneOnToggle : MonoBehaviour {
  [SerializeField] private Toggle[] toggleSet;
  [SerializeField] private Toggle defaultToggle;

  void Awake() {
    Assertion.Assert(toggleSet.Length > 0);
    // The default must be one of the set, so forcing it on satisfies the rule.
    Assertion.Assert(IsDefaultToggleInSet());
  }

  public bool Toggle {
    set {
      // Acts only when given true, and then only if no toggle in the set is on.
      if (value) {
        if (!HasToggledOnInSet()) {
          defaultToggle.isOn = true;
        }
      }
    }
  }

  private bool IsDefaultToggleInSet() {
    for (int i = 0; i < toggleSet.Length; ++i) {
      if (toggleSet[i] == defaultToggle) {
        return true;
      }
    }
    return false;
  }

  private bool HasToggledOnInSet() {
    for (int i = 0; i < toggleSet.Length; ++i) {
      if (toggleSet[i].isOn) {
        return true;
      }
    }
    return false;
  }
}

}
