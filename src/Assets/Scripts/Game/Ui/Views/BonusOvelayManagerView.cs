/*
 * Shows or hides a bonus overlay for every map district and recolours the district island views to
 * match. A BonusOverlayView is made for each district added, handed to the district overlay UI
 * through a signal, hidden and tracked; on removal it is found by identifier and recycled. Opening
 * and closing set the opened flag and then visit every district island view through a traversal
 * signal, with this object as visitor. Visit reads the flag, so it must be set before the
 * traversal.
 */
using Common;
using Common.Signal;
using Common.Utils;
using Game;
using System;
using UnityEngine;

public class BonusOvelayManagerView : BonusOvelayManagerViewViewBase, IVisitor<DistrictIslandView>
{
    /// <summary>
    /// Three entries, indexed by ownership: fully owned is 0, bailiwick is 1 and anything else is
    /// 2. Used when the current candidate is the first candidate.
    /// </summary>
    [SerializeField]
    private Color[] colors;

    /// <summary>
    /// Same three-entry layout as colors, used when the current candidate is not the first
    /// candidate.
    /// </summary>
    [SerializeField]
    private Color[] enemyColors;

    private const string BONUS_OVERLAY_VIEW_PREFAB = "BonusOverlayView";

    private bool opened;

    private SimpleList<BonusOverlayView> bonusViews = new SimpleList<BonusOverlayView>();

    public override void Awake()
    {
        base.Awake();
        Assertion.Assert((this.colors.Length == 3));
        Assertion.Assert((this.enemyColors.Length == 3));
        GameSignals.OPEN_BONUS_OVERLAY.AddListener(new Signal.SignalListener(this.OpenViews));
        GameSignals.CLOSE_BONUS_OVERLAY.AddListener(new Signal.SignalListener(this.CloseViews));
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.OPEN_BONUS_OVERLAY.RemoveListener(new Signal.SignalListener(this.OpenViews));
        GameSignals.CLOSE_BONUS_OVERLAY.RemoveListener(new Signal.SignalListener(this.CloseViews));
    }

    public override void CurrentMapDistrictsAdded(DistrictViewModel district)
    {
        BonusOverlayView bonusOverlayView = base.InstantiateView(BONUS_OVERLAY_VIEW_PREFAB, district, (string)null) as BonusOverlayView;
        bonusOverlayView.gameObject.name = district.Identifier + ".BonusOverlayView";
        Signal signal = GameSignals.ADD_DISTRICT_OVERLAY_UI;
        signal.ClearParameters();
        signal.AddParameter("UiElement", bonusOverlayView.gameObject);
        signal.Dispatch();
        // New overlays start hidden and only appear when the overlay is opened.
        bonusOverlayView.Hide();
        this.bonusViews.Add(bonusOverlayView);
    }

    public override void CurrentMapDistrictsRemoved(DistrictViewModel item)
    {
        BonusOverlayView bonusOverlayView = this.FindView(item.Identifier);
        this.bonusViews.Remove(bonusOverlayView);
        // FindView returns null when no overlay matches the identifier.
        bonusOverlayView.Recycle();
    }

    private BonusOverlayView FindView(string districtId)
    {
        for (int i = 0; i < this.bonusViews.Count; i++)
        {
            if (this.bonusViews[i].District.Identifier.Equals(districtId))
            {
                return this.bonusViews[i];
            }
        }
        return null;
    }

    private void OpenViews(ISignalParameters parameters)
    {
        this.opened = true;
        this.TraverseDistrictViews();
        for (int i = 0; i < this.bonusViews.Count; i++)
        {
            this.bonusViews[i].Show();
        }
        GameSignals.TUTORIAL_OVERLAY.Dispatch();
    }

    private void CloseViews(ISignalParameters parameters)
    {
        this.opened = false;
        this.TraverseDistrictViews();
        for (int i = 0; i < this.bonusViews.Count; i++)
        {
            this.bonusViews[i].Hide();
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
        if (this.opened)
        {
            CandidateViewModel currentCandidate = base.DistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
            DistrictViewModel districtViewModel = CoreUtils.GetDistrictViewModel(view.Identifier);
            int istanceNumber = DistrictViewModel.ResolveIssuesMatch(currentCandidate, districtViewModel);
            // Ownership picks the colour slot: a district the current candidate fully owns uses
            // index 0, a bailiwick uses 1, and any other district uses 2.
            if (districtViewModel.IsFullyOwned(currentCandidate.Identifier))
            {
                istanceNumber = 0;
            }
            else if (districtViewModel.IsBailiwick(currentCandidate.Identifier))
            {
                istanceNumber = 1;
            }
            else
            {
                istanceNumber = 2;
            }
            if (currentCandidate.IsFirstCandidate())
            {
                view.ShowAsColored(this.colors[istanceNumber]);
            }
            else
            {
                view.ShowAsColored(this.enemyColors[istanceNumber]);
            }
            view.ShowPlainBorder(ColorUtils.WHITE);
        }
        else
        {
            // When closed, the island goes back to its textured look and the border shown for
            // reputation.
            view.ShowAsTextured();
            view.ShowBorderDueToReputation();
        }
    }
}
