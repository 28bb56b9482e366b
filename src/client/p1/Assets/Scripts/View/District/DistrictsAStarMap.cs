/*
 * Builds an A* graph over district island views and answers distance, next-step and reachability
 * queries between two districts. Update must be called before any query, since it creates the
 * graph and gives every district its node handle. Queries with a candidate perspective pass a
 * blockade-based reachability filter to the search. All queries write into one shared path object.
 */
using UnityEngine;
using JalnoRix.AStar;

namespace Game {
	public class DistrictsAStarMap {
		private DistrictIslandView[] districts;
		private AStar<DistrictIslandView> aStar;	
		/// <summary>
		/// A single path object is reused by every query, so each search overwrites the previous
		/// result.
		/// </summary>
		private AStarPath<DistrictIslandView> path;
		private DistrictReachabilityByBlockade reachabilityByBlockade = new DistrictReachabilityByBlockade();
		
		public DistrictsAStarMap() {
			path = new AStarPath<DistrictIslandView>();
		}

		/// <summary>
		/// Replaces the whole graph; the first loop assigns every handle before the second links
		/// neighbors, because a link needs the neighbor's handle to exist.
		/// </summary>
		public void Update(DistrictIslandView[] districts) {
			this.districts = districts;
			aStar = new AStar<DistrictIslandView>();
			
			for (int i = 0; i < this.districts.Length; i++) {
				DistrictIslandView district = this.districts[i];
				NodeHandle<DistrictIslandView> handle = aStar.Add(district);
				district.SetAStarHandle(handle);
			}
			
			for (int i = 0; i < this.districts.Length; i++) {
				AddNeighborPaths(this.districts[i]);
			}
		}

		private void AddNeighborPaths(DistrictIslandView district) {
			// Every district is expected to have at least one neighbor.
			Assertion.Assert(district.NeighborCount > 0);

			for (int i = 0; i < district.NeighborCount; i++) {
				DistrictIslandView n = district.GetNeighborAt(i);
				// Each link runs from the district to one neighbor; travel back needs the neighbor
				// to list this district too.
				district.AStarHandle.AddPath(n.AStarHandle, new DistrictAStarLink(district, n));
			}
		}
		
		/// <summary>
		/// Resolve the district distance from startDistrict to destDistrict.
		/// </summary>
		/// <returns>
		/// If the two districts are not connected, this method will return
		/// int.MaxValue.
		/// </returns>
		public int ResolveDistance(DistrictIslandView startDistrict, DistrictIslandView destDistrict, string candidatePerspective) {
			// With no perspective no filter is used and the path is asserted reachable, so
			// int.MaxValue comes only from the filtered branch.
			if (string.IsNullOrEmpty(candidatePerspective)) {
				aStar.ResolvePath(path, startDistrict.AStarHandle, destDistrict.AStarHandle, DistrictHeuristicCalculator.GetInstance(), null);
				Assertion.Assert(path.Reachable);
			} else {
				reachabilityByBlockade.CandidatePerspective = candidatePerspective;
				aStar.ResolvePath(path, startDistrict.AStarHandle, destDistrict.AStarHandle, DistrictHeuristicCalculator.GetInstance(), reachabilityByBlockade);
				if (!path.Reachable) {
					return int.MaxValue;
				}
			}
			return path.PathCount;
		}
		
		/// <summary>
		/// Resolve the immediate next district to move from startDistrict to 
		/// destDistrict.
		/// </summary>
		public DistrictIslandView ResolveNextDistrictPath(DistrictIslandView startDistrict
			, DistrictIslandView destDistrict, string candidatePerspective) {
			Assertion.Assert(startDistrict != destDistrict);
			
			reachabilityByBlockade.CandidatePerspective = candidatePerspective;
			aStar.ResolvePath(path, startDistrict.AStarHandle, destDistrict.AStarHandle, DistrictHeuristicCalculator.GetInstance(), reachabilityByBlockade);
			Assertion.Assert(path.Reachable, "Not reachable from " + startDistrict.District.Name + " to " + destDistrict.District.Name + " by " + candidatePerspective);
			// The path is walked from its start and the first district other than startDistrict is
			// returned; for a path A, B, C from A this is B.
			path.RestartPath();
			while (path.HasMorePath()) {
				DistrictIslandView nextDistrict = path.NextPath();
				if (nextDistrict != startDistrict) {
					return nextDistrict;
				}
			}
			Assertion.Assert(false, "There's no path if it reaches at this point. Something is terribly wrong if this happens. " + startDistrict.District.Name + " to " + destDistrict);
			return null;
		}
		
		public bool IsReachable(DistrictIslandView startDistrict, DistrictIslandView destDistrict, string candidatePerspective) {
			// Start and destination must differ; the blockade filter applies for the given
			// candidate.
			Assertion.Assert(startDistrict != destDistrict);
			
			reachabilityByBlockade.CandidatePerspective = candidatePerspective;
			aStar.ResolvePath(path, startDistrict.AStarHandle, destDistrict.AStarHandle, DistrictHeuristicCalculator.GetInstance(), reachabilityByBlockade);
			return path.Reachable;
		}
	}
}
