/*
 * Shows the days remaining as a localized label plus a slider fraction of the campaign's total
 * days. The display refreshes on each day-count change and is re-translated when the language
 * changes.
 */
using System.Collections;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class DayCountView : DayCountViewViewBase
{
  [SerializeField] Text turnCountLabel;
  [SerializeField] Slider bar;

  private const string DAYS_LEFT_PLURAL = " days left";
  private const string DAYS_LEFT_SINGULAR = " day left";

  public DayCountView() : base() {}

  public override void Awake()
  {
    base.Awake();
    Assertion.AssertNotNull(turnCountLabel);
    Assertion.AssertNotNull(bar);
    GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
  }

  public override void DayCountChanged(int dayCount)
  {
    // Negative counts are ignored and leave the display unchanged.
    if (dayCount >= 0)
    {
      // Unity can only start a coroutine on an active GameObject, so an inactive view updates
      // immediately instead of one frame later.
      if (gameObject.activeInHierarchy)
      {
          StartCoroutine(UpdateDisplay(dayCount));
      }
      else
      {
        UpdateDislay(dayCount);
      }
    }
  }

  private IEnumerator UpdateDisplay(int dayCount)
  {
    // Wait for one frame
    yield return null;
    UpdateDislay(dayCount);
  }

  private void UpdateDislay(int dayCount)
  {
    var daysLeft = LocalizationCenter.GetTranslation("DaysLeft");
    turnCountLabel.text = daysLeft + ": " + dayCount;
    // For example, 15 of 30 days gives 0.5. The float casts keep the division from truncating to
    // 0.
    bar.value = (float) dayCount / (float) CampaignManager.TotalDays;
  }

  private void OnLanguageChanged(ISignalParameters parameters)
  {
    UpdateDislay(CampaignManager.DayCount);
  }
}
