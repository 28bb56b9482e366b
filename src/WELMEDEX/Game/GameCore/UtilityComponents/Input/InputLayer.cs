using System.Collections.Generic;
using U = UnityEngine;

using Common;
using Common.Signal;

namespace Game {
// A named group of input elements (e.g. the staff tokens, the world GUI). The layer takes input unless another
// layer is on top of the input layer stack (InputLayerUtils). Elements are set in the scene or added and removed
// at run time by the layer's signals, whose parameter "InputLayerElement" is the element
// (e.g. "AddStaffInputLayerElement" / "RemoveStaffInputLayerElement").
public class InputLayer : U.MonoBehaviour {
  [U.SerializeField] private string layerName;
  [U.SerializeField] private InputLayerElement[] elements = new InputLayerElement[0];
  [U.SerializeField] private string addElementSignal;
  [U.SerializeField] private string removeElementSignal;

  private readonly List<InputLayerElement> elementList = new List<InputLayerElement>();
  private bool active = true;

  public string LayerName {
    get { return layerName; }
  }

  void Awake() {
    Assertion.AssertNotEmpty(layerName);

    elementList.AddRange(elements);

    if (!string.IsNullOrEmpty(addElementSignal)) {
      GameSignals.GetSignal(addElementSignal).AddListener(AddElement);
    }
    if (!string.IsNullOrEmpty(removeElementSignal)) {
      GameSignals.GetSignal(removeElementSignal).AddListener(RemoveElement);
    }

    InputLayerUtils.Register(this);
  }

  void OnDestroy() {
    if (!string.IsNullOrEmpty(addElementSignal)) {
      GameSignals.GetSignal(addElementSignal).RemoveListener(AddElement);
    }
    if (!string.IsNullOrEmpty(removeElementSignal)) {
      GameSignals.GetSignal(removeElementSignal).RemoveListener(RemoveElement);
    }

    InputLayerUtils.Unregister(this);
  }

  internal void SetActive(bool active) {
    this.active = active;
    for (int i = 0; i < elementList.Count; ++i) {
      if (elementList[i] != null) {
        elementList[i].SetInputActive(active);
      }
    }
  }

  private void AddElement(ISignalParameters parameters) {
    var element = (InputLayerElement)parameters.GetParameter("InputLayerElement");
    Assertion.AssertNotNull(element);
    elementList.Add(element);
    element.SetInputActive(active);
  }

  private void RemoveElement(ISignalParameters parameters) {
    elementList.Remove((InputLayerElement)parameters.GetParameter("InputLayerElement"));
  }
}
}
