/*
 * Chooses a starting district from the current map. It copies the map's districts and sorts them
 * by population, largest first. It returns the first one that has at least three neighbors and
 * whose identifier differs from selectedDistrict.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Utils;

namespace Game
{
	public class StartingDistrictSelector
	{
		public DistrictViewModel SelectBestDistrict(ModelCenterViewModel modelCenter, CandidateViewModel candidate, string selectedDistrict)
		{
		    List<DistrictViewModel> list = new List<DistrictViewModel>();
            DistrictsManagerViewModel districtsManager = modelCenter.DistrictsManager;
			
			Assertion.Assert(districtsManager.CurrentMapDistricts.Count > 0);

			for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
			{
				list.Add(districtsManager.CurrentMapDistricts[i]);
			}

			// Sorting puts the most populous qualifying district first, so the loop returns it.
			list.Sort(DescendingPopulationComparator);

		    for (int i = 0; i < list.Count; i++)
		    {
		        DistrictViewModel current = list[i];

		        if (current.Neighbors.Count >= 3 && !current.Identifier.Equals(selectedDistrict))
		        {
		            return current;
		        }
		    }

            // Reached only when no district qualifies; the method then returns null after the
            // assertion.
            Assertion.Assert(false, "It seems that the districts have the same ID (Identifier)");
            return null;
		}

		private static int DescendingPopulationComparator(DistrictViewModel a, DistrictViewModel b)
		{
			// Negating a − b sorts in descending order. Example: populations 500 and 300 give
			// −200, so the 500 district comes first.
			return (a.Population - b.Population) * -1;
		}
	}
}
