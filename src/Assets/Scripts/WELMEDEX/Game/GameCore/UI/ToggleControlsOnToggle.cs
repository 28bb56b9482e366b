/*
 * Turns every listed toggle on when set to true, and leaves them as they are when set to false.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game {
public class ToggleControlsOnToggle : MonoBehaviour {
  [SerializeField] private Toggle[] toggles;

  void Awake() {
    Assertion.Assert(toggles.Length > 0);
  }

  public bool Toggle {
    set {
      if (value) {
        for (int i = 0; i < toggles.Length; ++i) {
          toggles[i].isOn = true;
        }
      }
    }
  }
}

}
