/*
 * Shows the current candidate's funds and animates the label toward each new amount over two
 * seconds with LeanTween. It also spawns a pooled ghost label with the signed change and
 * dispatches FUNDS_ADDED or FUNDS_DEDUCTED. Changes for other candidates are ignored, and AI funds
 * stay hidden unless the ShowFundsForAi variable is true. previousTween and currentMoney are
 * shared by the change handler and the candidate switch, so a running tween can be cancelled and a
 * new one starts from the value on screen.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class CurrentCandidateMoneyView : CurrentCandidateMoneyViewViewBase
{
  [SerializeField] Text moneyLabel;
  [SerializeField] PrefabManager prefabPool;
  [SerializeField] float ghostLabelX;

  /// <summary>
  /// Held so that a later change or a candidate switch can cancel the running tween before the
  /// label is rewritten.
  /// </summary>
  private LTDescr previousTween;
  /// <summary>
  /// The amount last written to the label, updated on every tween step, so an interrupted tween
  /// restarts from the value actually shown.
  /// </summary>
  private int currentMoney;

  private const string ADD = "Add";
  private const string DEDUCT = "Deduct";

  private static BoolGameVariable showFundsForAi = new BoolGameVariable("ShowFundsForAi");

  public CurrentCandidateMoneyView() : base() {}

  public override void Awake()
  {
    base.Awake();
    Assertion.AssertNotNull(moneyLabel);
    Assertion.AssertNotNull(prefabPool);
    Assertion.AssertNotNull(ghostLabelX);

    GameSignals.CANDIDATE_MONEY_CHANGED.AddListener(OnCandidateMoneyChanged);
  }

  public override void OnDestroy()
  {
    GameSignals.CANDIDATE_MONEY_CHANGED.RemoveListener(OnCandidateMoneyChanged);
  }

  public override void CurrentCandidateChanged(CandidateViewModel candidate)
  {
    base.CurrentCandidateChanged(candidate);
    // Cancelling first stops the previous candidate's tween from overwriting the label after the
    // switch.
    if (previousTween != null && LeanTween.isTweening(previousTween.id))
    {
      LeanTween.cancel(previousTween.id);
    }

    if (candidate != null)
    {
      if (!candidate.IsAiControlled())
      {
        UpdateDisplay(candidate.Money);
      }
      else if (showFundsForAi.Value)
      {
        UpdateDisplay(candidate.Money);
      }
    }
  }

  private void OnCandidateMoneyChanged(ISignalParameters parameters)
  {
    var candidate = (CandidateViewModel) parameters.GetParameter("CandidateViewModel");
    if (CandidatesManager.CurrentCandidate == candidate)
    {
      if (!candidate.IsAiControlled() || showFundsForAi.Value)
      {
        ShowGhostEffect(candidate.Money, (int) candidate.MoneyProperty.LastValue);
        // Any amount not greater than the previous one dispatches FUNDS_DEDUCTED.
        if (candidate.Money > (int) candidate.MoneyProperty.LastValue)
        {
          GameSignals.FUNDS_ADDED.Dispatch();
        }
        else
        {
          GameSignals.FUNDS_DEDUCTED.Dispatch();
        }

        if (previousTween != null && LeanTween.isTweening(previousTween.id))
        {
          LeanTween.cancel(previousTween.id);
        }

        // For example, with 1,000 on screen and a new total of 1,500, the tween walks from 1000 to
        // 1500 over 2 seconds, and each step is truncated to an int and comma-formatted.
        previousTween = LeanTween.value(gameObject, tweenValue => UpdateDisplay((int) tweenValue), currentMoney, candidate.Money, 2f);
      }
    }
  }

  private void UpdateDisplay(int amount)
  {
    currentMoney = amount;
    moneyLabel.text = TextUtils.AsCommaSeparated(amount);
  }

  private void ShowGhostEffect(int newMoney, int prevMoney)
  {
    // For example, 1,500 against a previous 1,000 gives +500, which means green text and the Add
    // trigger.
    int increment = newMoney - prevMoney;
    if (increment == 0)
    {
      return;
    }

    Color color;
    if (increment > 0)
    {
      color = ColorUtils.GREEN;
    }
    else
    {
      color = ColorUtils.RED;
    }

    var go = prefabPool.Request("GhostFundsLabel");
    // Assigning the parent keeps the world position, and then x is forced to ghostLabelX.
    go.transform.parent = transform;
    go.transform.localPosition = new Vector3(ghostLabelX, go.transform.localPosition.y, go.transform.localPosition.z);
    go.transform.localScale = VectorUtils.ONE;
    
    var text = go.GetComponent<Text>();
    text.gameObject.Activate();
    text.color = color;
    text.text = TextUtils.AsSignedText(increment);

    var timedRecycle = go.GetComponent<TimedRecycle>();
    timedRecycle.Begin();

    var ghostAnimation = go.GetComponent<Animator>();
    if (increment > 0)
    {
      ghostAnimation.SetTrigger(ADD);
    }
    else
    {
      ghostAnimation.SetTrigger(DEDUCT);
    }
  }
}
