/*
 * Ranks districts for one candidate with a utility brain that holds a single Acquire consideration
 * set. The constructor registers the considerations. PrepareDistricts collects the districts and
 * adds one option per district, carrying the District and Candidate parameters that the
 * considerations read back. ProcessOptions runs the brain, after which the weighted accessors read
 * its considered options by index. PrepareDistricts must come before ProcessOptions, or the brain
 * has no options to score.
 */
using Common.Utils;
using UnityEngine;
using UtilityBrain;

namespace Game
{
    class DistrictTargetManager
    {
        CandidateViewModel candidate;
        public const string ACQUIRE = "Acquire";

        AllDistrictsCollector allDistricts = new AllDistrictsCollector();
        UtilityBrain.UtilityBrain brain = new UtilityBrain.UtilityBrain();
        SimpleList<Option> options = new SimpleList<Option>();

        public DistrictTargetManager(CandidateViewModel candidate)
        {
            this.candidate = candidate;
            ConsiderationSet acquire = brain.AddConsiderationSet(ACQUIRE);
            acquire.Add(new BonusTuningConsideration(1.0f));
            acquire.Add(new DistanceFromStartingDistrictConsideration());
            acquire.Add(new HigherMatchingConcernConsideration());
            acquire.Add(new HigherPatronRelationshipConsideration(PatronType.Influence));
            acquire.Add(new HigherPatronRelationshipConsideration(PatronType.Funds));
            acquire.Add(new HigherPatronRelationshipConsideration(PatronType.Popularity));
            acquire.Add(new HigherFundsSourceNeighborsConsideration());
            acquire.Add(new LesserScandalCountConsideration());
            acquire.Add(new HigherPopulationConsideration());
        }

        public void PrepareDistricts()
        {
            // Collecting only while the collector is empty means repeated calls do not add
            // duplicate options.
            if (allDistricts.Count == 0)
            {
                allDistricts.Collect();
                for (int i = 0; i < allDistricts.Count; ++i)
                {
                    DistrictViewModel district = allDistricts.GetModelAt(i);
                    // Each option is keyed by the district identifier and scored with the Acquire
                    // set.
                    Option option = brain.AddOption(district.Identifier, ACQUIRE);
                    option.AddParameter("District", district);
                    option.AddParameter("Candidate", candidate);
                }
            }
        }

        public void ProcessOptions()
        {
            brain.ProcessOptions();
        }

        public int WeightedDistrictCount
        {
            get { return brain.ConsideredOptionsCount; }
        }

        /// <summary>
        /// Indexes the brain's considered options from the last ProcessOptions run, not the
        /// collector order used by GetDistrictAt.
        /// </summary>
        public DistrictViewModel GetWeightedDistrictAt(int index)
        {
            Option option = brain.GetConsideredOptionAt(index);
            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            return district;
        }

        public int DistrictCount
        {
            get { return allDistricts.Count; }
        }

        public DistrictViewModel GetDistrictAt(int index)
        {
            return allDistricts.GetModelAt(index);
        }
    }
}
