using System;

using Common.Query;
using Common.Utils;
using Common.Signal;

namespace Game {
/// <summary>
/// Utilities of core functions.
/// </summary>
public static class CoreUtils {

	/// <summary>
	/// Gets the district view.
	/// </summary>
	/// <returns>The district view model.</returns>
	/// <param name="districtId">District identifier.</param>
	public static DistrictIslandView GetDistrictIslandView(string districtId) {
		IQueryRequest request = QuerySystem.Start("GetDistrictIslandView");
		request.AddParameter("DistrictId", districtId);
		return QuerySystem.Complete<DistrictIslandView>(request);
	}

	/// <summary>
	/// Gets the district view.
	/// </summary>
	/// <returns>The district view model.</returns>
	/// <param name="districtId">District identifier.</param>
	public static DistrictViewModel GetDistrictViewModel(string districtId) {
		IQueryRequest request = QuerySystem.Start("GetDistrictViewModel");
		request.AddParameter("DistrictId", districtId);
		return QuerySystem.Complete<DistrictViewModel>(request);
	}

	/// <summary>
	/// Gets the district data.
	/// </summary>
	/// <returns>The district data.</returns>
	/// <param name="districtSetId">District set identifier.</param>
	/// <param name="districtId">District identifier.</param>
	public static DistrictData GetDistrictData(string districtSetId, string districtId) {
		Assertion.AssertNotEmpty(districtSetId);
		IQueryRequest request = QuerySystem.Start("GetDistrictData");
		request.AddParameter("DistrictSetId", districtSetId);
		request.AddParameter("DistrictId", districtId);
		return QuerySystem.Complete<DistrictData>(request);
	}

	/// <summary>
	/// Determines whether the specified target district is blockaded.
	/// </summary>
	/// <returns><c>true</c> if the specified target district is blockaded; otherwise, <c>false</c>.</returns>
	/// <param name="staff">Staff.</param>
	/// <param name="target">Target.</param>
	public static bool IsBlockaded(StaffViewModel staff, DistrictViewModel target) {
		// The staff's own district never counts as blockaded, even when the opponent holds it.
		if (target.Identifier.Equals(staff.CurrentDistrict))
			return false;

		return target.IsBlockadedBy(staff.ParentCandidate.Opponent.Identifier);
	}

	/// <summary>
	/// Resolves the move distance. 
	/// This method assumes that the destination is within a district island.
	/// </summary>
	/// <returns>The move distance.</returns>
	/// <param name="staff">Staff view model.</param>
	/// <param name="target">Target district.</param>
	public static int ResolveMoveDistance(StaffViewModel staff, DistrictViewModel target) {
		// The same district costs 0 and a direct neighbour costs 1, both without a query; any
		// other pair is resolved from the candidate's point of view.
		if (staff.CurrentDistrict.Equals(target.Identifier)) {
			return 0;
		}

		DistrictIslandView start = GetDistrictIslandView(staff.CurrentDistrict);
		if (start.District.HasNeighbor(target.Identifier)) {
			return 1;
		}

		DistrictIslandView destination = GetDistrictIslandView(target.Identifier);
		IQueryRequest request = QuerySystem.Start("GetDistrictsDistance");
		request.AddParameter("DistrictViewStart", start);
		request.AddParameter("DistrictViewDestination", destination);
		// Passing the candidate makes the result depend on that candidate's view, unlike
		// GetDistance, which passes none.
		request.AddParameter("CandidateId", staff.ParentCandidate.Identifier);
		int result = QuerySystem.Complete<int>(request);
		return result;
	}

	/// <summary>
	/// Determines whether the specified target is within the district island.
	/// This is a consideration of courier's reach within one district. Might be 
	/// useful to check if decoy can be deployed to newly selected district.
	/// </summary>
	/// <returns>If the target district is within the island.</returns>
	/// <param name="staff">Staff.</param>
	/// <param name="district">Target district.</param>
	public static bool IsNearby(StaffViewModel staff, DistrictViewModel district) {
		// True only for the staff's own district or one that lists it as a neighbour; two hops
		// away is not nearby.
		if (staff.CurrentDistrict.Equals(district.Identifier))
			return true;

		if (district.HasNeighbor(staff.CurrentDistrict))
			return true;

		return false;
	}

	/// <summary>
	/// Determines whether the district can be reached.
	/// </summary>
	/// <returns><c>true</c> if the district can be reached; otherwise, <c>false</c>.</returns>
	/// <param name="staff">Staff.</param>
	/// <param name="target">Target.</param>
	public static bool CanReach(StaffViewModel staff, DistrictViewModel target) {
		// The current district is reachable even when blockaded, and a blockaded target is
		// rejected before any query runs.
		if (staff.CurrentDistrict.Equals(target.Identifier)) {
			return true;
		}

		if (target.IsBlockadedBy(staff.ParentCandidate.Opponent.Identifier)) {
			return false;
		}

		DistrictIslandView start = GetDistrictIslandView(staff.CurrentDistrict);
		DistrictIslandView destination = GetDistrictIslandView(target.Identifier);
		IQueryRequest request = QuerySystem.Start("IsReachable");
		request.AddParameter("DistrictViewStart", start);
		request.AddParameter("DistrictViewDestination", destination);
		request.AddParameter("CandidateId", staff.ParentCandidate.Identifier);
		return QuerySystem.Complete<bool>(request);
	}

	/// <summary>
	/// Populates the accessible districts using an existing set.
	/// </summary>
	/// <param name="districtId">District identifier.</param>
	/// <param name="districtsSet">Districts set.</param>
	public static void PopulateAccessibleDistricts(string districtId, UniqueSet<DistrictViewModel> districtsSet) {
		// Adds the district and its direct neighbours only. The set is not cleared, so earlier
		// entries stay.
		DistrictViewModel district = GetDistrictViewModel(districtId);
		districtsSet.Add(district);

		for (int i = 0; i < district.Neighbors.Count; i++) {
			districtsSet.Add(GetDistrictViewModel(district.Neighbors[i]));
		}
	}

	/// <summary>
	/// Calculate the command cost to target district by a staff.
	/// </summary>
	/// <returns>The cost.</returns>
	/// <param name="staff">Staff to be commanded.</param>
	/// <param name="targetDistrict">The target district destination.</param>
	public static int ResolveCommandCost(StaffViewModel staff, string targetDistrict) {
		// Distance is measured from the candidate's own staff, not from the staff passed in, which
		// only supplies the candidate.
		Assertion.AssertNotNull(staff);

		CandidateViewModel candidate = staff.ParentCandidate;
		StaffViewModel actualStaff = candidate.GetCandidateStaff();
		int cost = 0;
		Assertion.AssertNotEmpty(actualStaff.CurrentDistrict);

		if (actualStaff.CurrentDistrict.Equals(targetDistrict)) {
			cost = 0;
		}
		else {
			cost = GetDistance(actualStaff.CurrentDistrict, targetDistrict);
		}
		
		// Add command cost based on governor's logistics effect
		IQueryRequest districtViewRequest = QuerySystem.Start("GetDistrictIslandView");
		districtViewRequest.AddParameter("DistrictId", targetDistrict);
		DistrictIslandView view = QuerySystem.Complete<DistrictIslandView>(districtViewRequest);
		// Assumes the target district has an Influence patron with a relationship to the
		// candidate.
		PatronViewModel patron = view.District.FindPatronByType(PatronType.Influence);
		RelationshipViewModel r = patron.FindRelationship(candidate.Identifier);
		int governorEffect = PatronViewModel.ResolveLogisticsEffect(r.Value);
		int patronageCost = cost + governorEffect;

		// Apply command modifier bonus if available
		patronageCost += CandidateBonusController.GetTotalBonusAmount(candidate.Bonuses, CandidateBonusType.COMMAND_COST_MODIFIER);

		// Capped at the candidate's command points, so 3 becomes 2 when only 2 are left. There is
		// no lower bound, so a negative sum is returned unchanged.
		if (patronageCost > candidate.CommandPoints) {
			patronageCost = candidate.CommandPoints;
		}

		return patronageCost;
	}

	/// <summary>
	/// Gets the distance between two district nodes.
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="districtA">Start district.</param>
	/// <param name="districtB">Destination district.</param>
	public static int GetDistance(string districtA, string districtB) {
		IQueryRequest request = QuerySystem.Start("GetDistrictsDistanceById");
		request.AddParameter("DistrictIdStart", districtA);
		request.AddParameter("DistrictIdDestination", districtB);
		request.AddParameter("CandidateId", null); // no candidate's view: blockades don't count
		return QuerySystem.Complete<int>(request);
	}

	/// <summary>
	/// Resolves the highest district reputation.
	/// </summary>
	/// <returns>The highest district reputation.</returns>
	/// <param name="candidate">Candidate.</param>
	public static int ResolveHighestDistrictReputation(CandidateViewModel candidate) {
		DistrictIslandView[] views = QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");

		// Starting at 0 means the result is never below 0, and it is 0 when no district views
		// exist.
		int highest = 0;
		for (int i = 0; i < views.Length; i++) {
			ReputationViewModel reputation = views[i].District.FindReputation(candidate.Identifier);
			if (reputation.Value > highest) {
				highest = reputation.Value;
			}
		}
		
		return highest;
	}

	/// <summary>
	/// Gets the best concern for candidate.
	/// </summary>
	/// <returns>The best concern if any, otherwise null.</returns>
	/// <param name="district">The district.</param>
	/// <param name="candidate">The candidate.</param>
	public static ConcernViewModel GetBestConcern(DistrictViewModel district, CandidateViewModel candidate) {
		// Only a strictly positive value qualifies, and ties keep the earlier concern; null means
		// no concern scored above 0.
		int highestValue = 0;
		ConcernViewModel bestConcern = null;

		for (int i = 0; i < district.Concerns.Count; i++) {
			ConcernViewModel concern = district.Concerns[i];
			int value = candidate.GetIssueValue(concern.Name);
			if (value > highestValue) {
				highestValue = value;
				bestConcern = concern;
			}
		}

		return bestConcern;
	}

	/// <summary>
	/// Gets the concern with higher value.
	/// </summary>
	/// <returns>The concern with higher value.</returns>
	/// <param name="district">The district.</param>
	public static ConcernViewModel GetConcernWithHigherValue(DistrictViewModel district) {
		// Needs at least two concerns and compares only the first two; on a tie the second one
		// wins.
		if (district.Concerns[0].Value > district.Concerns[1].Value) {
			return district.Concerns[0];
		} else {
			return district.Concerns[1];
		}
	}

	/// <summary>
	/// Gets number of bailiwicks occupied by given candidate.
	/// </summary>
	/// <param name="candidate">Candidate to get bailiwick count.</param>
	/// <returns>The number of bailiwicks.</returns>
	public static int GetBailiwickCount(CandidateViewModel candidate) {

		DistrictIslandView[] views = QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");

		int count = 0;
		for (int i = 0; i < views.Length; i++) {
			DistrictViewModel districtView = views[i].District;
			if (districtView.IsBailiwick(candidate.Identifier)) {
				++count;
			}
		}

		return count;
	}

	/// <summary>
	/// Determines if candidate is leading in specified district.
	/// </summary>
	/// <returns>
	///		True if candidate is leading in district, false if not.
	/// </returns>
	public static bool IsLeading(CandidateViewModel candidate, DistrictViewModel district) {
		// Order matters: the candidate's own bailiwick wins, the opponent's loses, and only then
		// is the average relationship compared.
		if (district.IsBailiwick(candidate.Identifier)) {
			return true;
		}

		if (district.IsBailiwick(candidate.Opponent.Identifier)) {
			return false;
		}

		if (IsLeadingByAverageRelationship(candidate, district)) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Determines if candidate is leading by district concern multiplier level (high 10 medium 5 low 2)
	/// </summary>
	/// <returns><c>true</c> if candidate is leading by district concern multiplier level (high 10 medium 5 low 2); otherwise, <c>false</c>.</returns>
	/// <param name="candidate">Candidate.</param>
	/// <param name="district">District.</param>
	static bool IsLeadingByConcernMultiplier(CandidateViewModel candidate, DistrictViewModel district) {
		// Is concern multipler high-low?
		ConcernViewModel candidateConcern = district.ResolveBestConcernForCandidate(candidate);
		if (candidateConcern != null) {
			ConcernViewModel opponentConcern = district.ResolveBestConcernForCandidate(candidate.Opponent);

			// Without an opponent concern, the candidate needs more than the lowest level
			if (opponentConcern == null) {
				return candidateConcern.Level > 1;
			}
			else {
				return candidateConcern.Level > opponentConcern.Level;
			}
		}
		else {
			return false;
		}
	}
	
	/// <summary>
	/// Determines if candidate is leading by average relationship.
	/// </summary>
	/// <returns><c>true</c> if candidate is leading by average relationship; otherwise, <c>false</c>.</returns>
	/// <param name="candidate">Candidate.</param>
	/// <param name="district">District.</param>
	static bool IsLeadingByAverageRelationship(CandidateViewModel candidate, DistrictViewModel district) {
		// Strictly greater is required, so equal averages count as not leading.
		int candidateRelationship = district.GetAveragePatronRelationship(candidate.Identifier);
		int opponentRelationship = district.GetAveragePatronRelationship(candidate.Opponent.Identifier);

		// District average patron relationship greater than opponent
		return candidateRelationship > opponentRelationship;
	}	

	/// <summary>
	/// Gets the candidate view model from database.
	/// </summary>
	/// <returns>The candidate view model, null if unavailable.</returns>
	/// <param name="candidateId">Candidate identifier.</param>
	public static CandidateViewModel GetCandidateViewModel(this string candidateId) {
		// As an extension on string, this can be called as candidateId.GetCandidateViewModel().
		IQueryRequest request = QuerySystem.Start("GetCandidateViewModel");
		request.AddParameter("CandidateId", candidateId);
		return QuerySystem.Complete<CandidateViewModel>(request);
	}

	/// <summary>
	/// Dispatches the action execution signal to open list panel.
	/// </summary>
	/// <param name="signal">Open panel signal provided from application controller.</param>
	/// <param name="actionName">Name of the action.</param>
	/// <param name="candidate">Candidate.</param>
	/// <param name="district">District.</param>
	public static void DispatchExecutionSignal(Signal signal, string actionName, CandidateViewModel candidate, DistrictViewModel district) {
		// The signal object is shared, so old parameters are cleared before the new set is added.
		signal.ClearParameters();
		signal.AddParameter("ActionName", actionName);
        signal.AddParameter("Candidate", candidate);
		signal.AddParameter("District", district);
		signal.Dispatch();
	}

	/// <summary>
	/// Resolves the number of nearby opponent staff count.
	/// </summary>
	/// <param name="district">District.</param>
	/// <param name="candidate">Candidate.</param>
	public static int ResolveNearbyOpponentStaffCount(DistrictViewModel district, CandidateViewModel candidate) {
		CandidateViewModel opponent = candidate.Opponent;
		int count = 0;
		for (int i = 0; i < opponent.StaffList.Count; i++) {
			StaffViewModel staff = opponent.StaffList[i];
			string districtId = staff.CurrentDistrict;
			// Any opponent staff in the district or a neighbour counts once; couriers also count
			// up to two steps away, measured without blockades.
			if (district.IsNeighbor(districtId) || district.Identifier.Equals(districtId)) {
				++count;
			} else if (staff.Type == StaffType.Courier) {
				int distance = GetDistance(districtId, district.Identifier);
				if (distance <= 2) {
					++count;
				}
			}
		}
		return count;
	}
}

}
