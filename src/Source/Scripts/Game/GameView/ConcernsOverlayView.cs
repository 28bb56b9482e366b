/*
 * Overlay that shows the district's first two concerns in two issue displays and places itself
 * over the district's visual elements. Show fills both displays and resolves the visual elements
 * on first use via the "GetDistrictVisualElement" query, caching them. It then positions itself at
 * the overlay slot or the district's world position and sets the shown flag. While that flag is
 * set, concern-change notifications refresh both displays with the changed concern's name. While
 * hidden those notifications are ignored, and the next Show redraws from scratch. If no resolver
 * exists, Show returns before activating or setting the flag.
 */
using Common;
using Game;
using UnityEngine;

public class ConcernsOverlayView : ConcernsOverlayViewViewBase
{
    [SerializeField]
    private GameObject rootView;

    [SerializeField]
    private IssueDisplay issue1Display;

    [SerializeField]
    private IssueDisplay issue2Display;

    private DistrictVisualElements visualElements; // IMPORTANT: Not always available.
    private Transform cachedTransform;
    private SwarmItem swarm;
    /// <summary>
    /// True only between a Show that reached activation and the next Hide; it gates
    /// LastUpdatedConcernChanged.
    /// </summary>
    private bool shown;

    public override void Awake() 
    {
        base.Awake();
        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(issue1Display);
        Assertion.AssertNotNull(issue2Display);
        cachedTransform = transform;
        swarm = GetComponent<SwarmItem>();
    }

    private void UpdateDisplay() 
    {
        CandidateViewModel candidate = District.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
        //Don't show the opponent candidates commands if he/she is set to AI
        if(candidate.IsAiControlled())
        {
            candidate = candidate.Opponent;
        }
        // Reads Concerns[0] and Concerns[1], so the district must hold at least two concerns.
        issue1Display.SetDisplay(District.Concerns[0]);
        issue2Display.SetDisplay(District.Concerns[1]);
    }

    public override void LastUpdatedConcernChanged(string concernName)
    {
        base.LastUpdatedConcernChanged(concernName);
        // A hidden overlay skips the refresh; Show calls UpdateDisplay before activating, so the
        // displays are current when it reappears.
        if(!shown)
        {
            return;
        }
        issue1Display.UpdateDisplay(District.Concerns[0], concernName);
        issue2Display.UpdateDisplay(District.Concerns[1], concernName);
    }

    public void Show()
    {
        UpdateDisplay();
        // we have to resolve here because the VisualElements owner would resolve this view in his Awake()
        if(visualElements == null)
        {
            ResolveVisualElements();
        }
        if(visualElements == null)
        {
            return;
        }
        if(visualElements.OverlaySlot == null)
        {
            cachedTransform.position = visualElements.WorldPosition;
        }
        else
        {
            cachedTransform.position = visualElements.OverlaySlot.position;
        }
        rootView.Activate();
        // Set only after activation, so a Show that returned early for lack of visuals leaves
        // notifications ignored.
        shown = true;
    }

    public void Hide()
    {
        rootView.Deactivate();
        shown = false;
    }

    private void ResolveVisualElements() 
    {
        if(!Common.Query.QuerySystem.HasResolver("GetDistrictVisualElement"))
        {
            visualElements = null;
            return;
        }
        var request = Common.Query.QuerySystem.Start("GetDistrictVisualElement");
        request.AddParameter("DistrictId", District.Identifier);
        visualElements = Common.Query.QuerySystem.Complete<DistrictVisualElements>(request);
        Assertion.AssertNotNull(visualElements);
    }

    public void Recycle() 
    {
        swarm.Kill();
    }
}
