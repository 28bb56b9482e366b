using U = UnityEngine;

using Common;

namespace Game {
// Sets the sprite of an image to the one a SpritePool (found by its query id) holds under a name.
public class ImageSpriteSetterBySpritePool : U.MonoBehaviour {
  [U.SerializeField] private U.UI.Image image;
  [U.SerializeField] private string queryId;

  void Awake() {
    Assertion.AssertNotNull(image);
    Assertion.AssertNotEmpty(queryId);
  }

  public void UpdateSprite(string spriteName) {
    image.sprite = SpritePool.ResolveSprite(queryId, spriteName);
  }
}
}
