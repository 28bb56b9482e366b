/*
 * Overlay view that, when shown, refreshes a patron tab with the district's Influence patron for
 * the current candidate, or for that candidate's opponent when the current one is AI-controlled.
 * It then places itself over the district's visual elements and activates its root object. The
 * visual elements are looked up lazily on the first Show through the "GetDistrictVisualElement"
 * query, keyed by district identifier, and cached. If no resolver is registered, the view stays
 * hidden. Hide only deactivates the root, and Recycle kills the pooled swarm item.
 */
using Common;
using Game;
using UnityEngine;

public class CommandRequirementView : CommandRequirementViewViewBase
{
    [SerializeField]
    private GameObject rootView;

    [SerializeField]
    private PatronTab patronTab;

    /// <summary>
    /// Null until Show resolves it. It stays null when the query has no resolver, which keeps Show
    /// from activating the view.
    /// </summary>
    private DistrictVisualElements visualElements; // IMPORTANT: Not always available.
    private Transform cachedTransform;
    private SwarmItem swarm;

    public override void Awake() 
    {
        base.Awake();
        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(patronTab);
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
        patronTab.UpdateDisplay(District.FindPatronByType(PatronType.Influence), candidate.Identifier);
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
        // An overlay slot, when present, takes precedence over the district's world position.
        if(visualElements.OverlaySlot == null)
        {
            cachedTransform.position = visualElements.WorldPosition;
        }
        else
        {
            cachedTransform.position = visualElements.OverlaySlot.position;
        }
        rootView.Activate();
    }

    public void Hide()
    {
        rootView.Deactivate();
    }

    private void ResolveVisualElements() 
    {
        // Without a registered resolver the query cannot be completed, so the field is cleared and
        // Show returns before activating anything.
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
