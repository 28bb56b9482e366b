using System;
using Common;

namespace Game
{
	/// <summary>
	/// Sorts the rows of the main info grid (one row per district) by a column, seen from a candidate.
	/// Sort ids: "District" (name, A to Z), "Population", "Reputation" (the candidate's), "Funds" (available to
	/// the candidate) and "Undecided" (most first). Sorting again by the same id reverses the order.
	/// </summary>
	public class MainInfoGridSortingManager
	{
		public const string DISTRICT = "District";
		public const string POPULATION = "Population";
		public const string REPUTATION = "Reputation";
		public const string FUNDS = "Funds";
		public const string UNDECIDED = "Undecided";

		private string lastSortId;
		private bool reversed;

		public void SortBy(GridContainer grid, string sortId, CandidateViewModel candidate)
		{
			Comparison<DistrictViewModel> comparison = ResolveComparison(sortId, candidate);

			reversed = sortId == lastSortId && !reversed;
			lastSortId = sortId;

			int sign = reversed ? -1 : 1;
			grid.Sort((a, b) => sign * comparison(GetDistrict(a), GetDistrict(b)));
		}

		private static DistrictViewModel GetDistrict(GridRow row)
		{
			MainInfoGridEntryView entry = row.GetComponent<MainInfoGridEntryView>();
			Assertion.AssertNotNull(entry);
			return entry.District;
		}

		private static Comparison<DistrictViewModel> ResolveComparison(string sortId, CandidateViewModel candidate)
		{
			switch (sortId)
			{
				case DISTRICT:
					return (a, b) => string.Compare(a.LocalizedName, b.LocalizedName, StringComparison.CurrentCulture);

				case POPULATION:
					return (a, b) => b.Population.CompareTo(a.Population);

				case REPUTATION:
					return (a, b) => b.FindReputation(candidate.Identifier).Value.CompareTo(a.FindReputation(candidate.Identifier).Value);

				case FUNDS:
					return (a, b) => b.FindFunds(candidate.Identifier).Available.CompareTo(a.FindFunds(candidate.Identifier).Available);

				case UNDECIDED:
					return (a, b) => b.UndecidedVoterCount.CompareTo(a.UndecidedVoterCount);
			}

			Assertion.Assert(false, "Unknown main info grid sort id: " + sortId);
			return null;
		}
	}
}
