/*
 * Dialog that reports a penalty against a candidate. Open fills the avatar through a
 * "GetCandidateInvisibleView" query and writes the patron, command point and reputation amounts
 * into labels before making the root visible. Dismissing sends DEQUEUE_DIALOG carrying this
 * object's instance id so the dialog system can move on, then kills the pooled item.
 */
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

public class PenaltyView : PenaltyViewViewBase, Game.IDialog
{
    [SerializeField]
    private GameObject root;
    [SerializeField]
    private Game.CandidateAvatarDisplay candidateDisplay;
    [SerializeField]
    private Game.DistrictIconButtonDisplay districtIconDisplay;
    [SerializeField]
    private Text districtLabel;
    [SerializeField]
    private Text patronPenaltyLabel;
    [SerializeField]
    private Text commandPenaltyLabel;
    [SerializeField]
    private Text reputationPenaltyLabel;

    private SwarmItem swarm;
    private RectTransform rectTransform;

    /// <summary>
    /// Unity instance id of the game object, so each open penalty dialog can be told apart in the
    /// dequeue signal.
    /// </summary>
    public int DialogId
    {
        get { return gameObject.GetInstanceID(); }
    }

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(root);
        Assertion.AssertNotNull(candidateDisplay);
        Assertion.AssertNotNull(districtIconDisplay);
        Assertion.AssertNotNull(districtLabel);
        Assertion.AssertNotNull(patronPenaltyLabel);
        Assertion.AssertNotNull(commandPenaltyLabel);
        Assertion.AssertNotNull(reputationPenaltyLabel);

        swarm = GetComponent<SwarmItem>();
        rectTransform = GetComponent<RectTransform>();

        // Root starts hidden; only Open shows it.
        root.SetActive(false);
    }
    
    public void Open()
    {
        UpdateCandidateDisplay();

        patronPenaltyLabel.text = "Patrons: -" + Penalty.RelationshipDeducted;
        commandPenaltyLabel.text = "Command Points: +" + Penalty.CommandPenalty;
        reputationPenaltyLabel.text = "Reputation: -" + Penalty.ReputationDeducted;

        // Centres the dialog on x and y and sets depth from the scandal level. For example, level
        // 3 gives z = -0.03, so dialogs for different scandal levels sit at different depths.
        rectTransform.position = new Vector3(0, 0, Penalty.ScandalLevel * -0.01f);

        root.SetActive(true);
    }

    public void Close()
    {
        swarm.Kill();
    }

    private void UpdateCandidateDisplay()
    {
        var request = QuerySystem.Start("GetCandidateInvisibleView");
        request.AddParameter("CandidateId", Penalty.CandidateId);
        var candidateView = QuerySystem.Complete<CandidateInvisibleView>(request);
        candidateDisplay.UpdateDisplay(candidateView.Candidate);
    }

    public override void DismissExecuted()
    {
        base.DismissExecuted();

        // Let anyone who uses the dialog system know that the dialog finished
        var signal = Game.GameSignals.DEQUEUE_DIALOG;
        signal.ClearParameters();
        signal.AddParameter("DialogId", DialogId);
        signal.Dispatch();

        Close();
    }
}
