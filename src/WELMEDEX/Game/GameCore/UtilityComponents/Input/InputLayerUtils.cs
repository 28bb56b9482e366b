using System.Collections.Generic;

using Common;

namespace Game {
// The stack of input layers. While the stack is empty every layer takes input; otherwise only the
// layer on top does (its elements' input processors are enabled, the other layers' are disabled).
// A pushed name no InputLayer answers to (e.g. the lock layer) blocks the input of every layer.
public static class InputLayerUtils {
  public const string LOCK_LAYER = "LockLayer";

  private static readonly List<string> stack = new List<string>();
  private static readonly Dictionary<string, InputLayer> layers = new Dictionary<string, InputLayer>();

  public static void PushInputLayer(string layerName) {
    Assertion.AssertNotEmpty(layerName);
    stack.Add(layerName);
    UpdateLayers();
  }

  public static void PopInputLayer(string layerName) {
    // the layer popped is normally the top one; remove its last push wherever it is
    int index = stack.LastIndexOf(layerName);
    Assertion.Assert(index >= 0, "Input layer not pushed: " + layerName);
    stack.RemoveAt(index);
    UpdateLayers();
  }

  public static void PushLockLayer() {
    PushInputLayer(LOCK_LAYER);
  }

  public static void PopLockLayer() {
    PopInputLayer(LOCK_LAYER);
  }

  private static string TopLayer {
    get { return stack.Count == 0 ? null : stack[stack.Count - 1]; }
  }

  private static bool IsActive(string layerName) {
    return stack.Count == 0 || TopLayer == layerName;
  }

  internal static void Register(InputLayer layer) {
    layers[layer.LayerName] = layer;
    layer.SetActive(IsActive(layer.LayerName));
  }

  internal static void Unregister(InputLayer layer) {
    InputLayer registered;
    if (layers.TryGetValue(layer.LayerName, out registered) && registered == layer) {
      layers.Remove(layer.LayerName);
    }
  }

  private static void UpdateLayers() {
    foreach (KeyValuePair<string, InputLayer> entry in layers) {
      entry.Value.SetActive(IsActive(entry.Key));
    }
  }
}
}
