/*
 * Shows a district's relationship with one patron, chosen by PatronType, as an overlay placed over
 * the district in the world. Show refreshes the tab, fetches the district's visual elements once
 * through the query system and moves the overlay onto them before activating it, while Hide
 * deactivates it. The shown flag set by these two decides whether a patron change is animated.
 * Both the refresh and the animation read the relationship of the current candidate, or of its
 * opponent when the current one is AI-controlled.
 */
using Common;
using Common.Query;
using UnityEngine;

public class PatronOverlayView : PatronOverlayViewViewBase
{
    [SerializeField]
    private GameObject rootView;
    [SerializeField]
    private Game.PatronTab patronTab;

    /// <summary>
    /// Pool item for this view; Recycle hands the overlay back through its Kill.
    /// </summary>
    private SwarmItem swarm;
    private Transform cachedTransform;
    private bool shown;

    private Game.DistrictVisualElements visualElements;
    private PatronType patronType;

    public PatronType PatronType
    {
        get { return patronType; }
        set { patronType = value; }
    }

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(patronTab);

        cachedTransform = transform;

        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    /// <summary>
    /// Refreshes without animation, so Show can put current values in place before the root is
    /// activated.
    /// </summary>
    private void UpdateDisplay()
    {
        var currentCandidate = District.ParentDistrictsManager
            .ParentModelCenter.CandidatesManager.CurrentCandidate;
        if (currentCandidate.IsAiControlled())
            currentCandidate = currentCandidate.Opponent;

        patronTab.UpdateDisplay(District.FindPatronByType(patronType), currentCandidate.Identifier);
    }

    public override void LastUpdatedPatronChanged(string patronId)
    {
        if (string.IsNullOrEmpty(patronId))
            return;

        if (!shown)
            return;

        // Only the patron this overlay tracks reacts; changes to other patrons of the district are
        // ignored. The bar animates from the relationship's previous value to its current one.
        var updatedPatron = District.FindPatronByType(patronType);
        if (updatedPatron.Identifier.Equals(patronId))
        {
            var currentCandidate = District.ParentDistrictsManager
                .ParentModelCenter.CandidatesManager.CurrentCandidate;
            if (currentCandidate.IsAiControlled())
                currentCandidate = currentCandidate.Opponent;

            var relationship = updatedPatron.FindRelationship(currentCandidate.Identifier);
            patronTab.AnimateDisplay(patronType, relationship.PreviousValue, relationship.Value, 2.0f);
        }
    }

    public void Show()
    {
        UpdateDisplay();

        if (visualElements == null)
            ResolveVisualElements();

        // Without a registered resolver the overlay stays inactive and shown stays false, so no
        // changes animate; the lookup is tried again on the next Show.
        if (visualElements == null)
            return;

        // A dedicated overlay slot takes priority; otherwise the district's world position is
        // used.
        if (visualElements.OverlaySlot == null)
            cachedTransform.position = visualElements.WorldPosition;
        else
            cachedTransform.position = visualElements.OverlaySlot.position;

        rootView.Activate();
        shown = true;
    }

    public void Hide()
    {
        rootView.Deactivate();
        shown = false;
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
