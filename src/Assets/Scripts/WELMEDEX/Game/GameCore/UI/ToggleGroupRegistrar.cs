using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game {
// Registers toggles to a toggle group on Awake. It also set one to be ON.
public class ToggleGroupRegistrar : MonoBehaviour {
  [SerializeField] private ToggleGroup group;
  [SerializeField] private Toggle[] toggleList;

  void Awake() {
    Assertion.AssertNotNull(group);
    Assertion.Assert(toggleList.Length > 0);
    
    for (int i = 0; i < toggleList.Length; ++i) {
      group.RegisterToggle(toggleList[i]);
    }
    // The first listed toggle is the one reported as on, so list order matters.
    group.NotifyToggleOn(toggleList[0]);
  }
}

}
