/*
 * Shows the current candidate's command points in a label, and when a command-point change signal
 * arrives it also spawns a pooled floating label with the signed difference. Awake subscribes to
 * the change signal and OnDestroy unsubscribes. CurrentCandidateChanged rewrites the label when
 * the shown candidate switches. AI-controlled candidates are skipped on both paths unless the
 * ShowLogisticsForAi game variable is true.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class CommandPointsView : CommandPointsViewViewBase
{
  [SerializeField] Text label;
  [SerializeField] PrefabManager prefabPool;
  [SerializeField] float ghostLabelX;

  private const string ADD = "Add";
  private const string DEDUCT = "Deduct";

  /// <summary>
  /// Shared by every instance and read on each update, so turning the variable on takes effect at
  /// the next change without re-subscribing.
  /// </summary>
  private static readonly BoolGameVariable SHOW_LOGISTICS_FOR_AI = new BoolGameVariable("ShowLogisticsForAi");

  public CommandPointsView() : base() {}

  public override void Awake()
  {
    base.Awake();
    
    Assertion.AssertNotNull(label);
    Assertion.AssertNotNull(prefabPool);
    Assertion.AssertNotNull(ghostLabelX);

    GameSignals.COMMAND_POINTS_CHANGED.AddListener(OnCommandPointsChanged);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    GameSignals.COMMAND_POINTS_CHANGED.RemoveListener(OnCommandPointsChanged);
  }

  public override void CurrentCandidateChanged(CandidateViewModel currentCandidate)
  {
    base.CurrentCandidateChanged(currentCandidate);
    if (currentCandidate == null)
    {
      return;
    }

    if (currentCandidate.IsAiControlled() && !SHOW_LOGISTICS_FOR_AI.Value)
    {
      return;
    }

    label.text = currentCandidate.CommandPoints.ToString();
  }

  private void OnCommandPointsChanged(ISignalParameters parameters)
  {
    // The signal can carry any candidate: a shown candidate always gets the ghost effect, but the
    // label below is rewritten only for the current candidate.
    var candidate = (CandidateViewModel) parameters.GetParameter("CandidateViewModel");
    if (candidate.IsAiControlled() && !SHOW_LOGISTICS_FOR_AI.Value)
    {
      return;
    }

    // With no previous value recorded there is nothing to compare against, so no ghost is spawned
    // and only the label is refreshed.
    if (candidate.CommandPointsProperty.LastValue != null)
    {
      ShowGhostEffect(candidate.CommandPoints, (int) candidate.CommandPointsProperty.LastValue);
    }

    if (candidate == CandidatesManager.CurrentCandidate)
    {
      label.text = candidate.CommandPoints.ToString();
    }
  }

  private void ShowGhostEffect(int newCommandPoints, int prevCommandPoints)
  {
    // For example, going from 3 to 5 points gives +2, which means a green label and the Add
    // trigger; a change of 0 returns before anything is taken from the pool.
    int increment = newCommandPoints - prevCommandPoints;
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

    var go = prefabPool.Request("GhostCommandPointsLabel");
    // The world position is kept on reparenting, then only x is forced to ghostLabelX and the
    // scale is reset to one, so a reused pooled label lines up the same every time.
    go.transform.SetParent(transform, true);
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
