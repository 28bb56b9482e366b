/*
 * Builds and refreshes a grid with one row per district of the current map, kept in step with the
 * district collection. Rows are refreshed whenever the info grid is opened or reputation changes.
 * Sorting goes through a MainInfoGridSortingManager and is done from the point of view of a
 * candidate chosen here.
 */
using System.Collections;

using UnityEngine;

using Common;
using Common.Signal;

using Game;

public class MainInfoGridView : MainInfoGridViewViewBase
{
	[SerializeField]
	private GridContainer grid;

	private const string GRID_ENTRY_VIEW_PREFAB = "MainInfoGridRow";

	private MainInfoGridSortingManager sortingManager = new MainInfoGridSortingManager();

	#region Unity lifecycle

	override public void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(grid);

		GameSignals.OPEN_MAIN_INFO_GRID.AddListener(UpdateDisplay);
		GameSignals.REPUTATION_CHANGED.AddListener(UpdateDisplay);
	}

	override public void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.OPEN_MAIN_INFO_GRID.RemoveListener(UpdateDisplay);
		GameSignals.REPUTATION_CHANGED.RemoveListener(UpdateDisplay);
	}
	#endregion

	#region MainInfoGridViewViewBase implementation

	public override void CurrentMapDistrictsAdded(DistrictViewModel district)
	{
		// Init runs before GridRow is read, so the row is ready when the grid takes it.
		MainInfoGridEntryView row = InstantiateView(GRID_ENTRY_VIEW_PREFAB, district, null) as MainInfoGridEntryView;
		row.Init();
		grid.AddRow(row.GridRow);
	}

	public override void CurrentMapDistrictsRemoved(DistrictViewModel district)
	{
		// Rows are looked up by the district's Identifier, so that must match the key the row was
		// added under.
		grid.RemoveRow(district.Identifier);
	}
	#endregion

	#region Data display

	private void UpdateDisplay(ISignalParameters parameters)
	{
		// In AI optimization mode no refresh is started at all.
		if (!AiOptimization.IsAiOptimizationMode())
			StartCoroutine(UpdateRows());
	}

	private IEnumerator UpdateRows()
	{
		// Yielding null defers the refresh to the next frame.
		yield return null;
		for (int i = 0; i < grid.RowCount; ++i)
		{
			GridRow row = grid.GetRowAt(i);
			MainInfoGridEntryView summary = row.GetComponent<MainInfoGridEntryView>();
			summary.UpdateDisplay();
		}
	}

	#endregion

	#region Sorting

	public void SortBy(string sortId)
	{
		CandidateViewModel candidate = DistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
		// If the current candidate is AI-controlled, the sort is done for its opponent instead.
		if (candidate.IsAiControlled())
		{
			candidate = candidate.Opponent;
		}

		sortingManager.SortBy(grid, sortId, candidate);
	}
	#endregion

}
