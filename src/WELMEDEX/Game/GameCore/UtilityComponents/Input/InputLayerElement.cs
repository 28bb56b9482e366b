using U = UnityEngine;

namespace Game {
// Puts the input processors of its object under an InputLayer: they take input only while the layer does.
public class InputLayerElement : U.MonoBehaviour {
  public void SetInputActive(bool active) {
    InputProcessor[] processors = GetComponents<InputProcessor>();
    for (int i = 0; i < processors.Length; ++i) {
      processors[i].enabled = active;
    }
  }
}
}
