/*
 * Overlay that draws a district's three-bar reputation display above the district. The display is
 * refreshed on Show and every time the reputation-changed signal fires, whether or not the overlay
 * is visible. Show also resolves and caches the district's visual elements through the query
 * system and positions itself on them before activating.
 */
using Common;
using Common.Query;
using UnityEngine;

public class ReputationOverlayView : ReputationOverlayViewViewBase
{
    [SerializeField]
    private GameObject rootView;
    [SerializeField]
    private Game.ThreeBarReputationDisplay reputationDisplay;

    private Game.DistrictVisualElements visualElements;
    private Transform cachedTransform;
    private SwarmItem swarm;
    
    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(reputationDisplay);

        cachedTransform = transform;
        swarm = GetComponent<SwarmItem>();
    }

    private void UpdateDisplay()
    {
        var currentCandidate = District.ParentDistrictsManager
            .ParentModelCenter.CandidatesManager.CurrentCandidate;
        // With no current candidate the display is left as it was.
        if (currentCandidate == null)
            return;

        if (currentCandidate.IsAiControlled())
            currentCandidate = currentCandidate.Opponent;

        reputationDisplay.UpdateDisplay(District);
    }

    /// <summary>
    /// The signal's value is not read; the whole display is redrawn from the district.
    /// </summary>
    public override void ReputationChangedSignalChanged(int value)
    {
        UpdateDisplay();
    }

    public void Show()
    {
        UpdateDisplay();

        if (visualElements == null)
            ResolveVisualElements();

        // No resolver means no position, so the overlay is not activated; the lookup is retried on
        // the next Show.
        if (visualElements == null)
            return;

        if (visualElements.OverlaySlot == null)
            cachedTransform.position = visualElements.WorldPosition;
        else
            cachedTransform.position = visualElements.OverlaySlot.position;

        rootView.Activate();
    }

    public void Hide()
    {
        rootView.Deactivate();
    }

    private void ResolveVisualElements()
    {
        if (!QuerySystem.HasResolver("GetDistrictVisualElement"))
        {
            visualElements = null;
            return;
        }

        var request = QuerySystem.Start("GetDistrictVisualElement");
        request.AddParameter("DistrictId", District.Identifier);
        visualElements = QuerySystem.Complete<Game.DistrictVisualElements>(request);

        Assertion.AssertNotNull(visualElements);
    }

    public void Recycle()
    {
        swarm.Kill();
    }
}
