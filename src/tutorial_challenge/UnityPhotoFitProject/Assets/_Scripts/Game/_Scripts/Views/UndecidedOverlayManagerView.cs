/*
 * Manages the undecided overlay for the current map, with one UndecidedOverlayView per district
 * that is created hidden when the district is added and recycled when it is removed.
 * OPEN_UNDECIDED_OVERLAY and CLOSE_UNDECIDED_OVERLAY set the opened flag, ask the
 * DistrictIslandViews to accept this object as visitor through TRAVERSE_DISTRICT_ISLAND_VIEWS, and
 * then show or hide all overlay views. Visit reads the flag to color each island by its undecided
 * score or to restore its normal look, so the flag must be set before the traversal. The lowest
 * and highest populations among added districts are tracked and reset at BEGIN_SETUP.
 */
using UnityEngine;

using Common;
using Common.Signal;
using Common.Utils;

using Game;

public class UndecidedOverlayManagerView : UndecidedOverlayManagerViewViewBase, IVisitor<DistrictIslandView>
{
    /// <summary>
    /// Palette indexed by undecided score; Awake asserts it has exactly five entries.
    /// </summary>
    [SerializeField]
    private Color[] color;

    private const string OVERLAY_PREFAB = "UndecidedOverlayView";

    private bool opened;

    private SimpleList<UndecidedOverlayView> overlayViews = new SimpleList<UndecidedOverlayView>();

    /// <summary>
    /// They start at opposite extremes so the first added district sets both. After populations 300
    /// and 120, the least is 120 and the most is 300.
    /// </summary>
    private int leastPopulation = int.MaxValue;
    private int mostPopulation = int.MinValue;

    public override void Awake() 
    {
        base.Awake();

        Assertion.Assert(color.Length == 5);

        GameSignals.BEGIN_SETUP.AddListener(Reset);

        GameSignals.OPEN_UNDECIDED_OVERLAY.AddListener(OpenViews);
        GameSignals.CLOSE_UNDECIDED_OVERLAY.AddListener(CloseViews);
    }

    public override void OnDestroy() 
    {
        base.OnDestroy();

        GameSignals.BEGIN_SETUP.RemoveListener(Reset);

        GameSignals.OPEN_UNDECIDED_OVERLAY.RemoveListener(OpenViews);
        GameSignals.CLOSE_UNDECIDED_OVERLAY.RemoveListener(CloseViews);
    }

    private void Reset(ISignalParameters parameters) 
    {
        leastPopulation = int.MaxValue;
        mostPopulation = int.MinValue;
    }

    public override void CurrentMapDistrictsAdded(DistrictViewModel district)
    {
        UndecidedOverlayView view = InstantiateView(OVERLAY_PREFAB, district) as UndecidedOverlayView;
        view.gameObject.name = district.Identifier + ".UndecidedOverlayView";

        // Each overlay's GameObject is passed on through ADD_DISTRICT_OVERLAY_UI before it is
        // hidden and stored.
        Signal signal = GameSignals.ADD_DISTRICT_OVERLAY_UI;
        signal.ClearParameters();
        signal.AddParameter("UiElement", view.gameObject);
        signal.Dispatch();

        view.Hide();
        overlayViews.Add(view);

        if (district.Population < leastPopulation)
        {
            leastPopulation = district.Population;
        }

        if (district.Population > mostPopulation)
        {
            mostPopulation = district.Population;
        }
    }

    public override void CurrentMapDistrictsRemoved(DistrictViewModel district)
    {
        // FindView searches linearly by district identifier and returns null when no overlay
        // matches.
        UndecidedOverlayView view = FindView(district.Identifier);
        overlayViews.Remove(view);
        view.Recycle();
    }

    private UndecidedOverlayView FindView(string districtId) 
    {
        for (int i = 0; i < overlayViews.Count; i++) 
        {
            if (overlayViews[i].District.Identifier.Equals(districtId)) 
            {
                return overlayViews[i];
            }
        }

        return null;
    }

    private void OpenViews(ISignalParameters parameters) 
    {
        opened = true;
        TraverseDistrictViews();

        for (int i = 0; i < overlayViews.Count; i++) 
        {
            overlayViews[i].Show();
        }

        // Only opening dispatches TUTORIAL_OVERLAY; closing does not.
        GameSignals.TUTORIAL_OVERLAY.Dispatch();
    }

    private void CloseViews(ISignalParameters parameters) 
    {
        opened = false;
        TraverseDistrictViews();

        for (int i = 0; i < overlayViews.Count; i++) 
        {
            overlayViews[i].Hide();
        }
    }

    private void TraverseDistrictViews() 
    {
        Signal signal = GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS;
        signal.ClearParameters();
        signal.AddParameter("Visitor", this);
        signal.Dispatch();
    }

    public void Visit(DistrictIslandView view)
    {
        if (opened) 
        {
            int scoreIndex = view.GetUndecidedScore();
            // Scores at or above the palette size use the last color, so with five colors a score
            // of 7 uses index 4.
            scoreIndex = scoreIndex >= color.Length ? color.Length - 1 : scoreIndex;

            view.ShowAsColored(color[scoreIndex]);
            view.ShowPlainBorder(ColorUtils.WHITE);
        }
        else 
        {
            // When closed, the island gets its textured fill and reputation-based border back.
            view.ShowAsTextured();
            view.ShowBorderDueToReputation();
        }
    }
}
