/*
 * Keeps one funds overlay view per district of the current map and recolors the district islands
 * while the overlay is open. Each district added to the map gets an overlay view that is
 * registered with the district overlay UI and starts hidden. A removed district has its view found
 * by identifier and recycled. Opening or closing sets the opened flag, sends this object as
 * visitor through TRAVERSE_DISTRICT_ISLAND_VIEWS so Visit restyles each island, and then shows or
 * hides every overlay view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Query;
using Common.Signal;
using Common.Utils;
using Game;

public class FundsOverlayManagerView : FundsOverlayManagerViewViewBase, IVisitor<DistrictIslandView>
{
    /// <summary>
    /// One color per funds effect level, indexed by effect plus 2; Awake requires exactly five.
    /// </summary>
    [SerializeField] private Color[] colors;

    private const string FUNDS_OVERLAY_VIEW_PREFAB = "FundsOverlayView";

    private SimpleList<FundsOverlayView> fundsViews = new SimpleList<FundsOverlayView>();

    /// <summary>
    /// Read by Visit, so OpenViews and CloseViews set it before traversing.
    /// </summary>
    private bool opened;

    public FundsOverlayManagerView()
    {

    }

    public override void Awake()
    {
        base.Awake();

        Assertion.Assert(colors.Length == 5);

        GameSignals.OPEN_FUNDS_OVERLAY.AddListener(OpenViews);
        GameSignals.CLOSE_FUNDS_OVERLAY.AddListener(CloseViews);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        GameSignals.OPEN_FUNDS_OVERLAY.RemoveListener(OpenViews);
        GameSignals.CLOSE_FUNDS_OVERLAY.RemoveListener(CloseViews);
    }

    public override void CurrentMapDistrictsAdded(DistrictViewModel district)
    {
        FundsOverlayView view = InstantiateView(FUNDS_OVERLAY_VIEW_PREFAB, district) as FundsOverlayView;
        view.name = district.Identifier + ".FundsOverlayView";

        Signal addOverlayUi = GameSignals.ADD_DISTRICT_OVERLAY_UI;
        addOverlayUi.ClearParameters();
        addOverlayUi.AddParameter("UiElement", view.gameObject);
        addOverlayUi.Dispatch();

        view.Hide();

        fundsViews.Add(view);
    }

    public override void CurrentMapDistrictsRemoved(DistrictViewModel item)
    {
        // Matches by district identifier and returns the first view found, or null when none
        // matches.
        FundsOverlayView view = FindView(item.Identifier);
        fundsViews.Remove(view);
        view.Recycle();
    }

    private FundsOverlayView FindView(string districtId)
    {
        for (int i = 0; i < fundsViews.Count; i++) {
            if (fundsViews[i].District.Identifier.Equals(districtId)) {
                return fundsViews[i];
            }
        }

        return null;
    }

    private void OpenViews(ISignalParameters parameters)
    {
        opened = true;
        TraverseDistrictViews();

        for (int i = 0; i < fundsViews.Count; i++) {
            fundsViews[i].Show();
        }

        GameSignals.TUTORIAL_OVERLAY.Dispatch();
    }

    private void CloseViews(ISignalParameters parameters)
    {
        opened = false;
        TraverseDistrictViews();

        for (int i = 0; i < fundsViews.Count; i++) {
            fundsViews[i].Hide();
        }
    }

    private void TraverseDistrictViews()
    {
        Signal traverse = GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS;
        traverse.ClearParameters();
        traverse.AddParameter("Visitor", this);
        traverse.Dispatch();
    }

    /// <summary>
    /// When open, it estimates the funds the current candidate would raise in this island's
    /// district. The estimate uses the district funds, the candidate's reputation, the funds
    /// patron's relationship and the candidate's raise-funds bonus rate, and is then mapped to an
    /// effect. An effect of -2 selects colors[0] and 2 selects colors[4].
    /// </summary>
    public void Visit(DistrictIslandView view)
    {
        if (opened) {
            CandidateViewModel candidate = DistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
            DistrictViewModel district = CoreUtils.GetDistrictViewModel(view.Identifier);
            FundsViewModel funds = district.FindFunds(candidate.Identifier);
            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
            PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
            RelationshipViewModel relation = patron.FindRelationship(candidate.Identifier);
            float totalBonus = CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT); 
            int expectedFunds = RaiseFundsController.ComputeExpectedFunds(funds, reputation.Value, relation.Value, totalBonus);
            int effect = RaiseFundsView.ResolveFundsEffect(expectedFunds);
            int index = effect + 2;

            view.ShowAsColored(colors[index]);
            view.ShowPlainBorder(ColorUtils.WHITE);
        } else {
            view.ShowAsTextured();
            view.ShowBorderDueToReputation();
        }
    }
}
