/*
 * Keeps one command-requirement overlay per map district and switches them all on or off together
 * while recoloring the map. The district add and remove callbacks create each overlay hidden,
 * register it through ADD_DISTRICT_OVERLAY_UI, and later recycle it. The open and close signals
 * set the opened flag, broadcast this object as a visitor to every district island view, and then
 * show or hide each overlay. Visit reads the flag, so it must be set before the traversal is
 * dispatched.
 */
using Common;
using Common.Signal;
using Common.Utils;
using Game;
using UnityEngine;

public class CommandRequirementsManagerView : CommandRequirementsManagerViewViewBase, IVisitor<DistrictIslandView>
{
  /// <summary>
  /// One color per logistics level; Awake asserts that there are exactly five.
  /// </summary>
  [SerializeField] Color[] colors;
  private const string COMMAND_REQUIREMENT_VIEW_PREFAB = "CommandRequirementView";

  /// <summary>
  /// Read by Visit during the traversal to choose between colored and textured display.
  /// </summary>
  private bool opened;
  private SimpleList<CommandRequirementView> cpViews = new SimpleList<CommandRequirementView>();

  public CommandRequirementsManagerView() : base() {}

  public override void Awake()
  {
    base.Awake();
    
    Assertion.Assert(colors.Length == 5);

    GameSignals.OPEN_COMMAND_REQUIREMENTS.AddListener(OpenViews);
    GameSignals.CLOSE_COMMAND_REQUIREMENTS.AddListener(CloseViews);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    
    GameSignals.OPEN_COMMAND_REQUIREMENTS.RemoveListener(OpenViews);
    GameSignals.CLOSE_COMMAND_REQUIREMENTS.RemoveListener(CloseViews);
  }

  public override void CurrentMapDistrictsAdded(DistrictViewModel district)
  {
    var view = InstantiateView(COMMAND_REQUIREMENT_VIEW_PREFAB, district) as CommandRequirementView;
    view.gameObject.name = district.Identifier + ".CommandRequirementView";

    var signal = GameSignals.ADD_DISTRICT_OVERLAY_UI;
    signal.ClearParameters();
    signal.AddParameter("UiElement", view.gameObject);
    signal.Dispatch();

    // Created hidden so it appears only while the overlay is open.
    view.Hide();

    cpViews.Add(view);
  }

  public override void CurrentMapDistrictsRemoved(DistrictViewModel item)
  {
    // FindView returns null when no overlay's district identifier matches.
    var view = FindView(item.Identifier);
    cpViews.Remove(view);

    view.Recycle();
  }

  private CommandRequirementView FindView(string districtId)
  {
    for (int i = 0; i < cpViews.Count; i++)
    {
      if (cpViews[i].District.Identifier.Equals(districtId))
      {
        return cpViews[i];
      }
    }

    return null;
  }

  private void OpenViews(ISignalParameters parameters)
  {
    opened = true;
    TraverseDistrictViews();
    for (int i = 0; i < cpViews.Count; i++)
    {
      cpViews[i].Show();
    }
  }

  private void CloseViews(ISignalParameters parameters)
  {
    opened = false;
    TraverseDistrictViews();
    for (int i = 0; i < cpViews.Count; i++)
    {
      cpViews[i].Hide();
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
      var influencePatron = view.District.FindPatronByType(PatronType.Influence);
      var relationship = influencePatron.FindRelationship(candidate.Identifier);

      // The level comes from the current candidate's relationship value with the district's
      // influence patron. The +2 offset and the five colors map levels -2 to 2 onto indices 0 to
      // 4, so a level of -1 uses colors[1].
      int levelToHighlight = PatronViewModel.ResolveLogisticsEffect(relationship.Value);
      int colorIndex = levelToHighlight + 2;
      view.ShowAsColored(colors[colorIndex]);
      view.ShowPlainBorder(ColorUtils.WHITE);
    }
    else
    {
      // Closing restores the normal textured look and the reputation-based border.
      view.ShowAsTextured();
      view.ShowBorderDueToReputation();
    }
  }
}
