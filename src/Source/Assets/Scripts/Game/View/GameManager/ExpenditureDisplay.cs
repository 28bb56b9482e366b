using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
  /// <summary>
  /// A candidate's campaign expenditure in the election news: a bar whose width is the amount's share
  /// of the largest amount (full width for the largest) and the amount as text.
  /// </summary>
  public class ExpenditureDisplay : MonoBehaviour
  {
    [SerializeField]
    RectTransform bar;

    [SerializeField]
    Text amountLabel;

    void Awake()
    {
      Assertion.AssertNotNull(bar);
      Assertion.AssertNotNull(amountLabel);
    }

    public void UpdateDisplay(int amount, int maxAmount, float maxWidth)
    {
      float ratio = maxAmount > 0 ? (float)amount / maxAmount : 0;
      bar.sizeDelta = new Vector2(ratio * maxWidth, bar.sizeDelta.y);
      amountLabel.text = TextUtils.AsCommaSeparated(amount);
    }
  }
}
