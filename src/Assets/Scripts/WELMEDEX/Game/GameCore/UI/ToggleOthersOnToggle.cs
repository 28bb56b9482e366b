/*
 * When set to true, turns all the other listed toggles on; a false value changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

public class ToggleOthersOnToggle : MonoBehaviour {
  [SerializeField] private Toggle[] others;

  void Awake() {
    Assertion.Assert(others.Length > 0);
  }

  public bool Toggle {
    set {
      if (value) {
        for (int i = 0; i < others.Length; ++i) {
          others[i].isOn = true;
        }
      }
    }
  }
}
