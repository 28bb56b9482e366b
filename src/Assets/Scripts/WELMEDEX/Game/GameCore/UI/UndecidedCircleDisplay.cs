/*
 * Called without a value, it sets the image to the neutral sprite in the disabled colour. Given
 * hasLead, it shows the protagonist sprite when true or the antagonist sprite when false, both in
 * the enabled colour.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game {
internal class UndecidedCircleDisplay : MonoBehaviour {
  [SerializeField] private Image image;
  [SerializeField] private Sprite protagonistSprite;
  [SerializeField] private Sprite antagonistSprite;
  [SerializeField] private Sprite neutralSprite;
  [SerializeField] private Color enabledColor;
  [SerializeField] private Color disabledColor;

  public void UpdateDisplay() {
    image.sprite = neutralSprite;
    image.color = disabledColor;
  }
  
  public void UpdateDisplay(bool hasLead) {
    image.sprite = hasLead ? protagonistSprite : antagonistSprite;
    image.color = enabledColor;
  }
}
}
