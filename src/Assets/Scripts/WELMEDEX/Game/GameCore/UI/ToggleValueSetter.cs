/*
 * Execute writes the configured isOn value, which is true by default, to the assigned toggle.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game {
public class ToggleValueSetter : MonoBehaviour {
  [SerializeField] private Toggle toggle;
  [SerializeField] private bool isOn = true;

  void Awake() {
    Assertion.AssertNotNull(toggle);
  }

  public void Execute() {
    toggle.isOn = isOn;
  }
}
}
