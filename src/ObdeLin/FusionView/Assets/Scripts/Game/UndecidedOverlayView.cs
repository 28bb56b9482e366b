/*
 * Shows an overlay with the current candidate's undecided factors for one district, placed at that
 * district's overlay slot or world position. Visual elements are looked up lazily by query and
 * cached, and the object is pooled so Recycle returns it through its swarm item.
 */
using UnityEngine;
using Game;
using Common;
using Common.Query;

public class UndecidedOverlayView : UndecidedOverlayViewViewBase
{
    private Transform cachedTransform;
    private SwarmItem swarm;

    [SerializeField]
    private GameObject rootView;

    [SerializeField]
    private UndecidedFactorsDisplay undecidedFactorsDisplay;

    private DistrictVisualElements visualElements;
    

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(undecidedFactorsDisplay);

        cachedTransform = transform;
        swarm = GetComponent<SwarmItem>();

        Assertion.AssertNotNull(swarm);
    }

    /// <summary>
    /// The factors display is refreshed before the position lookup, so it updates even when no
    /// visual elements are found and the overlay stays hidden.
    /// </summary>
    public void Show()
    {
        UpdateDisplay();

        if (visualElements == null)
        {
            ResolveVisualElements();
        }

        // If no visual elements can be resolved the overlay is not activated; the lookup is
        // retried on the next Show because the field stays null.
        if (visualElements == null)
        {
            return;
        }

        // Fix depth
        if (visualElements.OverlaySlot == null)
        {
            // Without an overlay slot the overlay sits at the district's world position.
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

    /// <summary>
    /// Uses the candidates manager reached from the district's owning model to pick the current
    /// candidate.
    /// </summary>
    private void UpdateDisplay()
    {
        var district = District;
        var candidate = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
        undecidedFactorsDisplay.UpdateDisplay(district, candidate);
    }

    /// <summary>
    /// Returns with a null result when no resolver is registered for the query, instead of failing.
    /// </summary>
    private void ResolveVisualElements()
    {
        if (!QuerySystem.HasResolver("GetDistrictVisualElement"))
        {
            visualElements = null;
            return;
        }
        
        var request = QuerySystem.Start("GetDistrictVisualElement");
        request.AddParameter("DistrictId", District.Identifier);
        visualElements = QuerySystem.Complete<DistrictVisualElements>(request);        
        Assertion.AssertNotNull(visualElements);
    }

    /// <summary>
    /// Returns this overlay to its pool through the swarm item.
    /// </summary>
    public void Recycle()
    {
        swarm.Kill();
    }
}
