/*
 * Keeps one concerns overlay per map district and switches them all on or off together while
 * tinting the map. The tint shows how well each district matches the current candidate's issues.
 * The open and close signals set the opened flag, send this object as a visitor to every district
 * island view, and then show or hide the overlays. Visit relies on the flag having been set before
 * the traversal. Opening also dispatches TUTORIAL_OVERLAY after the overlays are shown.
 */
using Common;
using Common.Signal;
using Common.Utils;
using Game;
using UnityEngine;

public class ConcernsOverlayManagerView : ConcernsOverlayManagerViewViewBase, IVisitor<DistrictIslandView>
{
  /// <summary>
  /// Both arrays hold exactly three colors and are indexed by the issue-match result. The first
  /// candidate uses colors and any other candidate uses enemyColors.
  /// </summary>
  [SerializeField] Color[] colors;
  [SerializeField] Color[] enemyColors;
  private const string CONCERNS_OVERLAY_VIEW_PREFAB = "ConcernsOverlayView";

  private bool opened;
  /// <summary>
  /// Filled in CurrentMapDistrictsAdded and trimmed in CurrentMapDistrictsRemoved, so it mirrors
  /// the districts currently on the map.
  /// </summary>
  private SimpleList<ConcernsOverlayView> concernsViews = new SimpleList<ConcernsOverlayView>();

  public ConcernsOverlayManagerView() : base() {}

  public override void Awake()
  {
    base.Awake();
    
    Assertion.Assert(colors.Length == 3);
    Assertion.Assert(enemyColors.Length == 3);
    GameSignals.OPEN_CONCERNS_OVERLAY.AddListener(OpenViews);
    GameSignals.CLOSE_CONCERNS_OVERLAY.AddListener(CloseViews);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    
    GameSignals.OPEN_CONCERNS_OVERLAY.RemoveListener(OpenViews);
    GameSignals.CLOSE_CONCERNS_OVERLAY.RemoveListener(CloseViews);
  }

  public override void CurrentMapDistrictsAdded(DistrictViewModel district)
  {
    var view = InstantiateView(CONCERNS_OVERLAY_VIEW_PREFAB, district) as ConcernsOverlayView;
    view.gameObject.name = district.Identifier + ".ConcernsOverlayView";

    var signal = GameSignals.ADD_DISTRICT_OVERLAY_UI;
    signal.ClearParameters();
    signal.AddParameter("UiElement", view.gameObject);
    signal.Dispatch();

    // Starts hidden until the overlay is opened.
    view.Hide();

    concernsViews.Add(view);
  }

  public override void CurrentMapDistrictsRemoved(DistrictViewModel item)
  {
    var view = FindView(item.Identifier);
    concernsViews.Remove(view);

    view.Recycle();
  }

  private ConcernsOverlayView FindView(string districtId)
  {
    for (int i = 0; i < concernsViews.Count; i++)
    {
      if (concernsViews[i].District.Identifier.Equals(districtId))
      {
        return concernsViews[i];
      }
    }

    return null;
  }

  private void OpenViews(ISignalParameters parameters)
  {
    opened = true;
    
    TraverseDistrictViews();
    for (int i = 0; i < concernsViews.Count; i++)
    {
      concernsViews[i].Show();
    }

    // Dispatched on every opening, after all overlays are visible.
    GameSignals.TUTORIAL_OVERLAY.Dispatch();
  }

  private void CloseViews(ISignalParameters parameters)
  {
    opened = false;
    
    TraverseDistrictViews();
    for (int i = 0; i < concernsViews.Count; i++)
    {
      concernsViews[i].Hide();
    }
  }

  private void TraverseDistrictViews()
  {
    var signal = GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS;
    signal.ClearParameters();
    signal.AddParameter("Visitor", this);
    signal.Dispatch();
  }

  public void Visit(DistrictIslandView view)
  {
    if (opened)
    {
      var candidate = DistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
      // The district model is looked up by the island view's identifier through CoreUtils.
      var district = CoreUtils.GetDistrictViewModel(view.Identifier);
      // The result is used directly as an index into three-entry arrays, so it has to fall between
      // 0 and 2.
      int index = DistrictViewModel.ResolveIssuesMatch(candidate, district);
      if (candidate.IsFirstCandidate())
      {
        view.ShowAsColored(colors[index]);
      }
      else
      {
        view.ShowAsColored(enemyColors[index]);
      }

      view.ShowPlainBorder(ColorUtils.WHITE);
    }
    else
    {
      // Closing returns islands to their textured look and reputation border.
      view.ShowAsTextured();
      view.ShowBorderDueToReputation();
    }
  }
}
