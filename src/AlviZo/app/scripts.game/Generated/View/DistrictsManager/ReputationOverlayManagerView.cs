/*
 * Keeps one overlay view per district of the current map in overlayViews: a view is added as each
 * district is added and recycled when its district is removed. The open and close signals then
 * show or hide every view at once. Each new view is handed to the listeners of
 * ADD_DISTRICT_OVERLAY_UI and starts hidden, so a district added while the overlay is open stays
 * hidden until the next open.
 */
using Common;
using Common.Signal;
using Common.Utils;
using Game;

// The reputation overlay: a ReputationOverlayView (both candidates' supporters and the undecided) over every district
// of the map, shown while the overlay's toggle is on (OPEN_/CLOSE_REPUTATION_OVERLAY).
public class ReputationOverlayManagerView : ReputationOverlayManagerViewViewBase
{
	private const string OVERLAY_PREFAB = "ReputationOverlayView";
	private SimpleList<ReputationOverlayView> overlayViews = new SimpleList<ReputationOverlayView>();

	public override void Awake()
	{
		base.Awake();
		// The signals are static members of GameSignals, so these listeners are removed in
		// OnDestroy with the same method groups; a listener left behind would outlive this view.
		GameSignals.OPEN_REPUTATION_OVERLAY.AddListener(OpenViews);
		GameSignals.CLOSE_REPUTATION_OVERLAY.AddListener(CloseViews);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.OPEN_REPUTATION_OVERLAY.RemoveListener(OpenViews);
		GameSignals.CLOSE_REPUTATION_OVERLAY.RemoveListener(CloseViews);
	}

	public override void CurrentMapDistrictsAdded(DistrictViewModel district)
	{
		var view = InstantiateView(OVERLAY_PREFAB, district) as ReputationOverlayView;
		view.gameObject.name = district.Identifier + ".ReputationOverlayView";
		// The signal object is shared, so its parameters are cleared first; otherwise they would
		// still carry those of an earlier dispatch.
		GameSignals.ADD_DISTRICT_OVERLAY_UI.ClearParameters();
		GameSignals.ADD_DISTRICT_OVERLAY_UI.AddParameter("UiElement", view.gameObject);
		GameSignals.ADD_DISTRICT_OVERLAY_UI.Dispatch();
		view.Hide();
		overlayViews.Add(view);
	}

	public override void CurrentMapDistrictsRemoved(DistrictViewModel district)
	{
		for (int i = 0; i < overlayViews.Count; i++)
		{
			// Views are matched by district identifier, not by reference. Only the first match is
			// removed, and the method returns at once, so removing inside the loop never skips an
			// element.
			if (overlayViews[i].District.Identifier.Equals(district.Identifier))
			{
				ReputationOverlayView view = overlayViews[i];
				overlayViews.Remove(view);
				view.Recycle();
				return;
			}
		}
	}

	private void OpenViews(ISignalParameters parameters)
	{
		for (int i = 0; i < overlayViews.Count; i++)
		{
			overlayViews[i].Show();
		}
		// This is dispatched on every open, so the overlay tutorial is requested each time the
		// overlay is shown.
		GameSignals.TUTORIAL_OVERLAY.Dispatch();
	}

	private void CloseViews(ISignalParameters parameters)
	{
		for (int i = 0; i < overlayViews.Count; i++)
		{
			overlayViews[i].Hide();
		}
	}
}
