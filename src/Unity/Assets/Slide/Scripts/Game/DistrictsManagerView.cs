/*
 * Creates and tracks one DistrictIslandView per district in the current map, answers named queries
 * through QuerySystem, and handles game signals routed through the required
 * SignalIntegrityHandler. Awake registers the handlers and resolvers, and OnDestroy removes the
 * resolvers by the same names. Setup runs through signals: CREATE_DISTRICT drives the view model,
 * whose CurrentMapDistrictsAdded callback creates each island view. GAME_SETUP_FINISHED then links
 * neighbor views and builds the A* map used by the distance, path and reachability queries.
 * districtViews is the shared list that lookups, highlighting and traversal all iterate.
 */
using System;
using System.Collections.Generic;
using Common.Query;
using Game;
using Common;
using Common.Signal;
using Common.Utils;
using UnityEngine;

[RequireComponent(typeof(SignalIntegrityHandler))]
public class DistrictsManagerView : DistrictsManagerViewViewBase {
	private SignalIntegrityHandler signalIntegrity;
	/// <summary>
	/// Pathfinding graph over the island views, rebuilt only in OnGameSetupFinished, so it reflects
	/// the views present at that moment.
	/// </summary>
	private DistrictsAStarMap aStarMap;
	[SerializeField] private List<DistrictIslandView> districtViews;
	private const string DISTRICT_VIEW_PREFAB_NAME = "DistrictIslandView";
	/// <summary>
	/// Cached result for GetLargestDistrictPopulation; Int32.MinValue marks it as not yet computed.
	/// </summary>
	private int largestDistrictPopulation = Int32.MinValue;
	/// <summary>
	/// Holds the instantiated island views keyed by district identifier, so that removal can
	/// recycle them.
	/// </summary>
	private readonly RecyclingContainer recyclingContainer = new RecyclingContainer();
	/// <summary>
	/// A single locator is reused by every CreateDistrict call, and its ids are overwritten before
	/// each ExecuteAddDistrict.
	/// </summary>
	private DistrictDataLocator locator = new DistrictDataLocator();

	public override void Awake() {
		base.Awake();

		// Replaces any serialized list, so tracking starts empty and holds only views created at
		// runtime.
		districtViews = new List<DistrictIslandView>();
		aStarMap = new DistrictsAStarMap();

		signalIntegrity = GetComponent<SignalIntegrityHandler>();
		Assertion.AssertNotNull(signalIntegrity);
		signalIntegrity.Add(GameSignals.RESET_DISTRICTS, Reset);
		signalIntegrity.Add(GameSignals.CREATE_DISTRICT, CreateDistrict);
		signalIntegrity.Add(GameSignals.DISTRIBUTE_POPULATION, DistributePopulation);
		signalIntegrity.Add(GameSignals.DISTRIBUTE_RELATIONSHIP, DistributeRelationship);
		signalIntegrity.Add(GameSignals.SHOW_ALL_DISTRICTS_AS_SELECTABLE, ShowAllAsNormal);
		signalIntegrity.Add(GameSignals.SHOW_ONLY_NEIGHBOR_DISTRICTS_AS_SELECTABLE, ShowOnlyNeighborDistrictsAsSelectable);
		signalIntegrity.Add(GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS, TraverseDistrictIslandViews);
		signalIntegrity.Add(GameSignals.GAME_SETUP_FINISHED, OnGameSetupFinished);

		// Each resolver below reads its parameters by name and casts them, so a caller must pass
		// the listed keys with the expected types.
		QuerySystem.RegisterResolver("GetDistrictIslandView",
			(request, result) => {
				string districtId = (string) request.GetParameter("DistrictId");
				result.Set(FindIslandView(districtId));
			}
		);

		QuerySystem.RegisterResolver("GetDistrictViewModel",
			(request, result) => {
				string districtId = (string) request.GetParameter("DistrictId");
				result.Set(DistrictsManager.FindDistrictInCurrentMap(districtId));
			}
		);

		QuerySystem.RegisterResolver("GetAllDistrictViews",
			(request, result) => {
				result.Set(districtViews.ToArray());
			}
		);

		QuerySystem.RegisterResolver("GetDistrictsDistance",
			(request, result) => {
				DistrictIslandView startDistrict = (DistrictIslandView) request.GetParameter("DistrictViewStart");
				DistrictIslandView destDistrict = (DistrictIslandView) request.GetParameter("DistrictViewDestination");
				string candidateId = (string) request.GetParameter("CandidateId");
				result.Set(aStarMap.ResolveDistance(startDistrict, destDistrict, candidateId));
			}
		);

		QuerySystem.RegisterResolver("GetDistrictsDistanceById",
			(request, result) => {
				string startDistrict = (string) request.GetParameter("DistrictIdStart");
				string destDistrict = (string) request.GetParameter("DistrictIdDestination");
				string candidateId = (string) request.GetParameter("CandidateId");
				result.Set(ResolveDistanceByDistrictId(startDistrict, destDistrict, candidateId));
			}
		);

		QuerySystem.RegisterResolver("ResolveNextDistrictPath",
			(request, result) => {
				DistrictIslandView startDistrict = (DistrictIslandView) request.GetParameter("DistrictViewStart");
				DistrictIslandView destDistrict = (DistrictIslandView) request.GetParameter("DistrictViewDestination");
				string candidateId = (string) request.GetParameter("CandidateId");
				result.Set(aStarMap.ResolveNextDistrictPath(startDistrict, destDistrict, candidateId));
			}
		);

		QuerySystem.RegisterResolver("IsReachable",
			(request, result) => {
				DistrictIslandView startDistrict = (DistrictIslandView) request.GetParameter("DistrictViewStart");
				DistrictIslandView destDistrict = (DistrictIslandView) request.GetParameter("DistrictViewDestination");
				string candidateId = (string) request.GetParameter("CandidateId");
				result.Set(aStarMap.IsReachable(startDistrict, destDistrict, candidateId));
			}
		);

		QuerySystem.RegisterResolver("GetLargestDistrictPopulation",
			(request, result) => {
				result.Set(ResolveLargestDistrictPopulation());
			}
		);

		QuerySystem.RegisterResolver( "GetCurrentDistrictSet",
			(request, result) => {
				result.Set(DistrictsManager.SelectedDistrictSet);
			}
		);
	}

	/// <summary>
	/// Called for each district added to the current map. It instantiates the island prefab bound
	/// to that district, registers it under the district's identifier, and names the GameObject
	/// "&lt;id&gt;.DistrictIslandView".
	/// </summary>
	public override void CurrentMapDistrictsAdded(DistrictViewModel district) {
		DistrictIslandView view = (DistrictIslandView) InstantiateView(DISTRICT_VIEW_PREFAB_NAME, district);
		recyclingContainer.Add(district.Identifier, view);
		view.gameObject.name = district.Identifier + ".DistrictIslandView";
		districtViews.Add(view);
	}

	public override void CurrentMapDistrictsRemoved(DistrictViewModel district) {
		// Recycling first still works, because FindIslandView searches districtViews, which keeps
		// the view until the next line removes it.
		recyclingContainer.Recycle(district.Identifier);
		districtViews.Remove(FindIslandView(district.Identifier));
	}

	/// <summary>
	/// Removes every resolver registered in Awake, by the same names, so that no query handler
	/// stays bound to a destroyed view.
	/// </summary>
	public override void OnDestroy() {
		base.OnDestroy();
		QuerySystem.RemoveResolver("GetDistrictIslandView");
		QuerySystem.RemoveResolver("GetDistrictViewModel");
		QuerySystem.RemoveResolver("GetAllDistrictViews");
		QuerySystem.RemoveResolver("GetDistrictsDistance");
		QuerySystem.RemoveResolver("GetDistrictsDistanceById");
		QuerySystem.RemoveResolver("ResolveNextDistrictPath");
		QuerySystem.RemoveResolver("IsReachable");
		QuerySystem.RemoveResolver("GetLargestDistrictPopulation");
		QuerySystem.RemoveResolver("GetCurrentDistrictSet");
	}

	private int ResolveDistanceByDistrictId(string startDistrict, string destDistrict, string candidatePerspective) {
		DistrictIslandView start = FindIslandView(startDistrict);
		DistrictIslandView dest = FindIslandView(destDistrict);
		// When both ends are the same island the distance is 0, and the A* map is not consulted.
		if (start == dest)
			return 0;
		return aStarMap.ResolveDistance(start, dest, candidatePerspective);
	}

	/// <summary>
	/// Linear search by district identifier that returns null when no view matches; the id must be
	/// non-empty.
	/// </summary>
	private DistrictIslandView FindIslandView(string districtId) {
		Assertion.AssertNotEmpty(districtId);
		for (int i = 0; i < districtViews.Count; i++) {
			DistrictIslandView view = districtViews[i];
			if(districtId.Equals(view.District.Identifier))
				return view;
		}
		return null;
	}

	private void ShowOnlyNeighborDistrictsAsSelectable(ISignalParameters parameters) {
		for (int i = 0; i < districtViews.Count; i++) {
			// Every island is first reset to unselectable, so only the source's neighbors end up
			// selectable.
			districtViews[i].MarkAsUnselectable();
		}

		string source = (string)parameters.GetParameter("DistrictId");
		// Optional filter; when the signal carries no condition, null is passed to
		// MarkNeighborsAsSelectable.
		ICondition<DistrictIslandView> condition = null;
		if (parameters.HasParameter("DistrictIslandViewCondition")) {
			condition = (ICondition<DistrictIslandView>)parameters.GetParameter("DistrictIslandViewCondition");
		}
		DistrictIslandView sourceIsland = FindIslandView(source);
		sourceIsland.MarkNeighborsAsSelectable(condition);
	}

	private void ShowAllAsNormal(ISignalParameters parameters) {
		for (int i = 0; i < districtViews.Count; i++) {
			districtViews[i].MarkAsNormal();
		}
	}

	private void TraverseDistrictIslandViews(ISignalParameters parameters) {
		IVisitor<DistrictIslandView> visitor = (IVisitor<DistrictIslandView>) parameters.GetParameter("Visitor");
		for (int i = 0; i < districtViews.Count; i++) {
			visitor.Visit(districtViews[i]);
		}
	}

	private int ResolveLargestDistrictPopulation() {
		// Computed once from the view model and then reused. If the map has no districts, the
		// sentinel value stays and the scan repeats on the next call.
		if (largestDistrictPopulation == Int32.MinValue) {
			for (int i = 0; i < DistrictsManager.CurrentMapDistricts.Count; i++) {
				int population = DistrictsManager.CurrentMapDistricts[i].Population;
				if (population > largestDistrictPopulation)
					largestDistrictPopulation = population;
			}
		}
		return largestDistrictPopulation;
	}

	private void Reset(ISignalParameters parameters) {
		ExecuteReset();
	}

	private void CreateDistrict(ISignalParameters parameters) {
		locator.DistrictSetId = (string)parameters.GetParameter("DistrictSetId");
		locator.DistrictId = (string)parameters.GetParameter("DistrictId");
		ExecuteAddDistrict(locator);
	}

	private void OnGameSetupFinished(ISignalParameters parameters) {
		// Order matters. First the cached population is cleared for the new map. Neighbor views
		// are linked once all islands exist, and the A* map is rebuilt from the complete list.
		// Only after that are view signals triggered.
		largestDistrictPopulation = Int32.MinValue;
		ResolveNeighborViews();
		aStarMap.Update(districtViews.ToArray());
		ExecuteTriggerViewSignals();
	}

	private void ResolveNeighborViews() {
		for (int i = 0; i < districtViews.Count; i++) {
			DistrictIslandView view = districtViews[i];
			AddNeighbors(view);
		}
	}

	/// <summary>
	/// Resolves each neighbor id to its island view; an id with no view yields null, which is
	/// passed to AddNeighborView unchanged.
	/// </summary>
	private void AddNeighbors(DistrictIslandView view) {
		for (int i = 0; i < view.District.Neighbors.Count; i++) {
			DistrictIslandView neighborView = FindIslandView(view.District.Neighbors[i]);
			view.AddNeighborView(neighborView);
		}
	}

	private void DistributePopulation(ISignalParameters parameters) {
		// The as cast yields null instead of throwing when the parameter is not a string.
		string districtSetId = parameters.GetParameter("DistrictSetId") as string;
		ExecuteDistributePopulation(districtSetId);
	}

	private void DistributeRelationship(ISignalParameters parameters) {
		string districtSetId = parameters.GetParameter("DistrictSetId") as string;
		ExecuteDistributeRelationship(districtSetId);
	}
}
