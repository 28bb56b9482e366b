/*
 * Overlay that shows a district's population as a comma-separated number over the district. Show
 * writes the label, looks up the district's visual elements through the query system the first
 * time, places itself on the overlay slot or the district's world position, and activates the
 * root. Hide only deactivates it, and Recycle hands the object back through its pool item's Kill.
 */
using Common;
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

public class PopulationOverlayView : PopulationOverlayViewViewBase
{
    [SerializeField]
    private GameObject rootView;
    [SerializeField]
    private Text populationLabel;

    private SwarmItem swarm;
    private Transform cachedTransform;
    private Game.DistrictVisualElements visualElements;
    
    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(populationLabel);

        cachedTransform = transform;

        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    public void Show()
    {
        UpdateDisplay();

        if (visualElements == null)
            ResolveVisualElements();

        // Without a registered resolver the cache stays null and the overlay stays inactive. The
        // lookup is tried again on the next Show.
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

    private void UpdateDisplay()
    {
        populationLabel.text = District.Population.AsCommaSeparated();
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
