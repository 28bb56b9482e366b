/*
 * Base class for generators tied to one candidate. It supplies that candidate and a way to gather
 * the union of districts reachable from where each staff member currently stands.
 */
using System.Collections.Generic;
using Common.Utils;

namespace Game
{
    public class DistrictActionGenerator : TaskGeneratorAdapter
    {
        private readonly CandidateViewModel candidate;
        private readonly UniqueSet<DistrictViewModel> districtsSet;

        public DistrictActionGenerator(CandidateViewModel candidate)
        {
            this.candidate = candidate;
            this.districtsSet = new UniqueSet<DistrictViewModel>();
        }

        protected CandidateViewModel Candidate
        {
            get { return candidate; }
        }

        /// <summary>
        /// Clears and refills the one shared set on each call, so a district reachable from several
        /// staff members appears only once.
        /// </summary>
        protected IEnumerable<DistrictViewModel> CollectAccessibleDistricts()
        {
            districtsSet.Clear();

            for (int i = 0; i < Candidate.StaffList.Count; ++i)
            {
                StaffViewModel staff = Candidate.StaffList[i];
                CoreUtils.PopulateAccessibleDistricts(staff.CurrentDistrict, districtsSet);
            }

            return districtsSet.Items;
        }
    }
}
