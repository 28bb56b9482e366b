/*
 * Drives the population overlay on the district map. It spawns one hidden PopulationOverlayView
 * per added district and tracks the smallest and largest district population. On the open or close
 * signals it shows or hides those views and restyles every district island. Restyling goes through
 * TRAVERSE_DISTRICT_ISLAND_VIEWS with this object as visitor, so Visit reads the opened flag to
 * choose colored or textured drawing. BEGIN_SETUP resets the population extremes.
 */
using UnityEngine;
using Common;
using Common.Signal;
using Common.Query;
using Game;
using Common.Utils;

public class PopulationOverlayManagerView : PopulationOverlayManagerViewViewBase, IVisitor<DistrictIslandView>
{
	[SerializeField] private Color minColor;
	[SerializeField] private Color maxColor;

	private const string OVERLAY_PREFAB = "PopulationOverlayView";
	private bool opened;
	private SimpleList<PopulationOverlayView> overlayViews = new SimpleList<PopulationOverlayView>();
	/// <summary>
	/// Both bounds start at the opposite extremes so the first added district sets both of them.
	/// </summary>
	private int leastPopulation = int.MaxValue;
	private int mostPopulation = int.MinValue;

	public override void Awake()
	{
		base.Awake();
		GameSignals.BEGIN_SETUP.AddListener(Reset);
		GameSignals.OPEN_POPULATION_OVERLAY.AddListener(OpenViews);
		GameSignals.CLOSE_POPULATION_OVERLAY.AddListener(CloseViews);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.BEGIN_SETUP.RemoveListener(Reset);
		GameSignals.OPEN_POPULATION_OVERLAY.RemoveListener(OpenViews);
		GameSignals.CLOSE_POPULATION_OVERLAY.RemoveListener(CloseViews);
	}

	private void Reset(ISignalParameters parameters)
	{
		leastPopulation = int.MaxValue;
		mostPopulation = int.MinValue;
	}

	public override void CurrentMapDistrictsAdded(DistrictViewModel district)
	{
		var view = InstantiateView(OVERLAY_PREFAB, district) as PopulationOverlayView;
		view.gameObject.name = district.Identifier + ".PopulationOverlayView";
		GameSignals.ADD_DISTRICT_OVERLAY_UI.ClearParameters();
		// The view object is sent out to be placed in the overlay UI, then hidden until the
		// overlay opens.
		GameSignals.ADD_DISTRICT_OVERLAY_UI.AddParameter("UiElement", view.gameObject);
		GameSignals.ADD_DISTRICT_OVERLAY_UI.Dispatch();
		view.Hide();
		overlayViews.Add(view);

		if(district.Population < leastPopulation)
		{
			leastPopulation = district.Population;
		}
		if(district.Population > mostPopulation)
		{
			mostPopulation = district.Population;
		}
	}

	public override void CurrentMapDistrictsRemoved(DistrictViewModel district)
	{
		PopulationOverlayView view = FindView(district.Identifier);
		overlayViews.Remove(view);
		view.Recycle();
	}

	private PopulationOverlayView FindView(string districtId)
	{
		for(int i = 0; i < overlayViews.Count; i++)
		{
			if(overlayViews[i].District.Identifier.Equals(districtId))
			{
				return overlayViews[i];
			}
		}
		return null;
	}

	private void OpenViews(ISignalParameters parameters)
	{
		// opened is set before the traversal because Visit chooses the styling from it.
		opened = true;
		TraverseDistrictViews();
		for(int i = 0; i < overlayViews.Count; i++)
		{
			overlayViews[i].Show();
		}
		GameSignals.TUTORIAL_OVERLAY.Dispatch();
	}

	private void CloseViews(ISignalParameters parameters)
	{
		opened = false;
		TraverseDistrictViews();
		for(int i = 0; i < overlayViews.Count; i++)
		{
			overlayViews[i].Hide();
		}
	}

	private void TraverseDistrictViews()
	{
		GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS.ClearParameters();
		GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS.AddParameter("Visitor", this);
		GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS.Dispatch();
	}

	public void Visit(DistrictIslandView view)
	{
		if(opened)
		{
			view.ShowAsColored(ResolveColor(view.District));
			view.ShowPlainBorder(ColorUtils.WHITE);
		}
		else
		{
			view.ShowAsTextured();
			view.ShowBorderDueToReputation();
		}
	}

	private Color ResolveColor(DistrictViewModel district)
	{
		int range = mostPopulation - leastPopulation;
		// Maps population linearly onto minColor..maxColor. With least 1000, most 5000 and a
		// district of 2000, t = 1000 / 4000 = 0.25. When every district has the same population
		// the range is 0 and t falls back to 0, giving minColor rather than dividing by zero.
		float t = range > 0 ? (float)(district.Population - leastPopulation) / (float)range : 0f;
		return Color.Lerp(minColor, maxColor, t);
	}
}
