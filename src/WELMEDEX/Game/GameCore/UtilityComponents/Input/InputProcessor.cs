using System;
using U = UnityEngine;

using Common;

namespace Game {
// Runs the input routine of its object's touch/mouse processor once a frame while it is enabled.
// When it stops taking input (disabled or deactivated) the input-removed routine runs so the
// processor can let go of its hover/touch state.
public class InputProcessor : U.MonoBehaviour {
  [U.SerializeField] private U.Camera referenceCamera;

  private Action inputProcess;
  private Action inputRemovedProcess;

  void Awake() {
    Assertion.AssertNotNull(referenceCamera);
  }

  public U.Camera ReferenceCamera {
    get { return referenceCamera; }
  }

  public void SetInputProcess(Action process) {
    inputProcess = process;
  }

  public void SetInputRemovedProcess(Action process) {
    inputRemovedProcess = process;
  }

  void Update() {
    if (inputProcess != null) {
      inputProcess();
    }
  }

  void OnDisable() {
    if (inputRemovedProcess != null) {
      inputRemovedProcess();
    }
  }
}
}
