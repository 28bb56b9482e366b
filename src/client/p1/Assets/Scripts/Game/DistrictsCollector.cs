/*
 * Gathers, without duplicates, the districts accessible from each staff member's current district
 * for one candidate, using CoreUtils.PopulateAccessibleDistricts to fill a shared set.
 */
using System.Collections.Generic;
using Common.Utils;

namespace Game {
	internal class DistrictsCollector {
		private readonly UniqueSet<DistrictViewModel> districtsSet = new UniqueSet<DistrictViewModel>();

		public IEnumerable<DistrictViewModel> CollectAccessibleDistricts(CandidateViewModel candidate) {
			// The set is reused across calls, so the returned Items reflect only the latest call
			// and are cleared by the next.
			districtsSet.Clear();

			for (int i = 0; i < candidate.StaffList.Count; i++) {
				StaffViewModel staff = candidate.StaffList[i];
				CoreUtils.PopulateAccessibleDistricts(staff.CurrentDistrict, districtsSet);
			}

			return districtsSet.Items;
		}
	}
}
