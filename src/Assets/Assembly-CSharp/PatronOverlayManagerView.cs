/*
 * Keeps one patron overlay per map district and switches the whole map between a patron view and
 * its normal look. District add and remove callbacks create, register with the district UI layer,
 * hide, track and recycle the overlays. Each open signal stores which patron type to show and
 * calls OpenViews, while all three close signals share CloseViews. Both set the opened flag and
 * then broadcast this object as a visitor, so each DistrictIslandView it visits is either
 * recolored by relationship value or restored to its texture and reputation border.
 */
using Common;
using Common.Signal;
using Common.Utils;
using UnityEngine;

public class PatronOverlayManagerView : PatronOverlayManagerViewViewBase, IVisitor<DistrictIslandView> {
	[SerializeField]
	private Color[] colors;
	[SerializeField]
	private Color maxColor;

	private const string PATRON_OVERLAY_PREFAB = "PatronOverlayView";

	private SimpleList<PatronOverlayView> overlayViews = new SimpleList<PatronOverlayView>();

	private bool opened;
	private PatronType patronTypeToShow;

	public override void Awake() {
		base.Awake();

		// ResolveDistrictColor indexes colors with a shifted result, so exactly five entries are
		// required.
		Assertion.Assert(colors.Length == 5);
		Game.GameSignals.OPEN_FUNDS_PATRON_OVERLAY.AddListener(OpenViewsAsFund);
		Game.GameSignals.CLOSE_FUNDS_PATRON_OVERLAY.AddListener(CloseViews);
		Game.GameSignals.OPEN_CAMPAIGN_PATRON_OVERLAY.AddListener(OpenViewsAsCampaign);
		Game.GameSignals.CLOSE_CAMPAIGN_PATRON_OVERLAY.AddListener(CloseViews);
		Game.GameSignals.OPEN_COMMAND_REQUIREMENTS.AddListener(OpenViewsAsLogistics);
		Game.GameSignals.CLOSE_COMMAND_REQUIREMENTS.AddListener(CloseViews);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		Game.GameSignals.OPEN_FUNDS_PATRON_OVERLAY.RemoveListener(OpenViewsAsFund);
		Game.GameSignals.CLOSE_FUNDS_PATRON_OVERLAY.RemoveListener(CloseViews);
		Game.GameSignals.OPEN_CAMPAIGN_PATRON_OVERLAY.RemoveListener(OpenViewsAsCampaign);
		Game.GameSignals.CLOSE_CAMPAIGN_PATRON_OVERLAY.RemoveListener(CloseViews);
		Game.GameSignals.OPEN_COMMAND_REQUIREMENTS.RemoveListener(OpenViewsAsLogistics);
		Game.GameSignals.CLOSE_COMMAND_REQUIREMENTS.RemoveListener(CloseViews);
	}

	public override void CurrentMapDistrictsAdded(DistrictViewModel district) {
		PatronOverlayView view = InstantiateView(PATRON_OVERLAY_PREFAB, district) as PatronOverlayView;
		view.gameObject.name = district.Identifier + ".PatronOverlayView";

		Signal signal = Game.GameSignals.ADD_DISTRICT_OVERLAY_UI;
		signal.ClearParameters();
		signal.AddParameter("UiElement", view.gameObject);
		signal.Dispatch();

		// New overlays start hidden until an open signal arrives; keeping them in the list lets
		// later signals reach every one.
		view.Hide();
		overlayViews.Add(view);
	}

	public override void CurrentMapDistrictsRemoved(DistrictViewModel district) {
		PatronOverlayView view = FindView(district.Identifier);
		Assertion.AssertNotNull(view);
		overlayViews.Remove(view);
		view.Recycle();
	}

	private PatronOverlayView FindView(string districtId) {
		for (int index = 0; index < overlayViews.Count; index++) {
			// Linear search by district identifier. It returns null when no overlay matches, which
			// the removal path asserts against.
			if (overlayViews[index].District.Identifier.Equals(districtId)) {
				return overlayViews[index];
			}
		}
		return null;
	}

	// SIGNAL RESPONSES
	void OpenViewsAsFund(ISignalParameters parameters) {
		patronTypeToShow = PatronType.Funds;
		OpenViews();
	}

	void OpenViewsAsCampaign(ISignalParameters parameters) {
		patronTypeToShow = PatronType.Popularity;
		OpenViews();
	}

	void OpenViewsAsLogistics(ISignalParameters parameters) {
		patronTypeToShow = PatronType.Influence;
		OpenViews();
	}

	void CloseViews(ISignalParameters parameters) {
		opened = false;
		TraverseDistrictViews();
		for (int i = 0; i < overlayViews.Count; i++) {
			overlayViews[i].Hide();
		}
	}

	// ACTUAL RESPONSE
	void OpenViews() {
		// The flag is set before the traversal because Visit reads it to pick the colored or the
		// textured look.
		opened = true;
		TraverseDistrictViews();
		for (int i = 0; i < overlayViews.Count; i++) {
			overlayViews[i].PatronType = patronTypeToShow;
			overlayViews[i].Show();
		}
		Game.GameSignals.TUTORIAL_OVERLAY.Dispatch();
	}

	private void TraverseDistrictViews() {
		Signal signal = Game.GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS;
		signal.ClearParameters();
		signal.AddParameter("Visitor", this);
		signal.Dispatch();
	}

	public void Visit(DistrictIslandView view) {
		if (opened) {
			view.ShowAsColored(ResolveDistrictColor(view.District));
			view.ShowPlainBorder(ColorUtils.WHITE);
		} else {
			view.ShowAsTextured();
			view.ShowBorderDueToReputation();
		}
	}

	private Color ResolveDistrictColor(DistrictViewModel district) {
        CandidateViewModel candidate = DistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
        PatronViewModel patron = district.FindPatronByType(patronTypeToShow);
        RelationshipViewModel rel = patron.FindRelationship(candidate.Identifier);
        if (patronTypeToShow == PatronType.Funds || patronTypeToShow == PatronType.Popularity) {
            // Funds and Popularity shade maxColor by saturation, using the h, s and v fields as
            // reused out targets. Example: a relationship value of 50 gives per 0.5 and s =
            // 0.15625 + 0.84375 × 0.5 = 0.578125. Mathf.Lerp clamps, so values of 100 or more give
            // full saturation and values of 0 or less give MIN_S.
            Color.RGBToHSV(maxColor, out h, out s, out v);
            float per = (float)rel.Value / 100;
            s = Mathf.Lerp(MIN_S, 1f, per);
            return Color.HSVToRGB(h, s, v);
        } 
        int index = PatronViewModel.ResolveLogisticsEffect(rel.Value);
        // Any other patron type, such as Influence from the logistics signal, picks a fixed color.
        // The +2 shift maps results -2 through 2 onto the five entries, so a result of 0 selects
        // colors[2].
        int realIndex = index + 2;
        return colors[realIndex];
    }

    private const float MIN_S = 0.15625f;
    private float h;
    private float s;
    private float v;
}
