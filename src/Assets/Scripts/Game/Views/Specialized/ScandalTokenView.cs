/*
 * Token shown on a scandal, with a count label and a hover text. When the unchecked count is above
 * zero, the token wobbles as an active scandal, announces SCANDAL_ADDED once setup is finalized
 * and, for a human current candidate, queues the scandal tutorial. With nothing unchecked but a
 * positive display count, it stops wobbling and is marked dormant; otherwise it hides.
 */
using System.Collections;
using Common;
using Common.Signal;
using UnityEngine;

public class ScandalTokenView : ScandalTokenViewViewBase, IRecyclable 
{
    [SerializeField]
    private GameObject root;
    [SerializeField]
    private tk2dBaseSprite background;
    [SerializeField]
    private tk2dTextMesh valueLabel;

    [SerializeField]
    private Game.WobbleScale wobble;
    [SerializeField]
    private Game.HoverTextDispatcher hover;

    private SwarmItem swarm;

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(root);
        Assertion.AssertNotNull(background);
        Assertion.AssertNotNull(valueLabel);
        Assertion.AssertNotNull(wobble);
        Assertion.AssertNotNull(hover);

        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    public void SetBackgroundColor(Color color)
    {
        background.color = color;
    }

    public override void UncheckedCountChanged(int value)
    {
        if (value > 0)
        {
            wobble.Play();
            hover.TextId = "ActiveScandal";

            Show();

            // Changes made during setup are shown but not announced.
            if (Scandal.SetupFinalized) 
            {
                Game.GameSignals.SCANDAL_ADDED.Dispatch();
            }
            
            var candidatesManager = Scandal.ParentDistrict.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
            if (candidatesManager.CurrentCandidate != null && !candidatesManager.CurrentCandidate.IsAiControlled())
            {
                StartCoroutine(OpenScandalTutorial());
            }
        }
        else if (Scandal.DisplayCount > 0)
        {
            wobble.Stop();
            hover.TextId = "DormantScandal";

            Show();
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// Waits one frame before dispatching the tutorial signal, so it fires after the current count
    /// change has been handled.
    /// </summary>
    private static IEnumerator OpenScandalTutorial()
    {
        yield return null;
        Game.GameSignals.TUTORIAL_SCANDAL.Dispatch();
    }

    public override void DisplayCountChanged(int value)
    {
        valueLabel.text = value.ToString();
        // Hides at zero or below, even when UncheckedCountChanged has shown the token.
        if (value <= 0)
        {
            Hide();
        }
    }

    private void Show()
    {
        root.gameObject.SetActive(true);
    }

    private void Hide()
    {
        root.gameObject.SetActive(false);
    }

    #region Implementation of IRecyclable

    /// <summary>
    /// The view state is reset before the object goes back to its pool.
    /// </summary>
    public void Recycle()
    {
        ExecuteReset();
        swarm.Recycle();
    }

    #endregion
}
