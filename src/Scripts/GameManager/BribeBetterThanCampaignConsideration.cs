/*
 * Compares the reputation a staff member could gain in a district by bribing with what a sortie on
 * the district's best concern would gain, using the actor's allocated budget for both. When
 * bribery leads by at least the tuned difference, the assignment gets the tuned rank, bonus and
 * multiplier. Otherwise it is ranked -1 and its multiplier is scaled by how far that lead falls
 * short.
 */
using Common;

namespace Game
{
    public class BribeBetterThanCampaignConsideration : TaskConsiderationAdapter
    {
        public BribeBetterThanCampaignConsideration()
        {
        }

        public BribeBetterThanCampaignConsideration(int minReputationGainDifference, int rankIfMet, int bonusIfMet, float multiplierIfMet)
        {
            this.minReputationGainDifference = new NamedInt();
            this.minReputationGainDifference.Value = minReputationGainDifference;
            this.rankIfMet = new NamedInt();
            this.rankIfMet.Value = rankIfMet;
            this.bonusIfMet = new NamedInt();
            this.bonusIfMet.Value = bonusIfMet;
            this.multiplierIfMet = new NamedFloat();
            this.multiplierIfMet.Value = multiplierIfMet;
        }

        /// <summary>
        /// This value is the divisor in the fallback multiplier; its range starts at 1, which keeps
        /// the division nonzero when it is tuned within range.
        /// </summary>
        [IntValueRange(1, 10000)]
        public NamedInt minReputationGainDifference
        {
            get;
            set;
        }

        [IntValueRange(0, 20)]
        public NamedInt rankIfMet
        {
            get;
            set;
        }

        [IntValueRange(0, 15)]
        public NamedInt bonusIfMet
        {
            get;
            set;
        }

        [FloatValueRange(1.0f, 10.0f)]
        public NamedFloat multiplierIfMet
        {
            get;
            set;
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            Clear();

            int budget = assignment.Actor.AllocatedBudget;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            ConcernViewModel bestConcern = ResolveBestConcern(district, candidate);

            // ResolveBestConcern falls back to the district's first concern, so this holds
            // whenever the district has at least one concern.
            Assertion.AssertNotNull(bestConcern);

            int sortieReputation = SortieController.ComputeMaxReputationGain(assignment.Actor.Staff, district,
                                                                             bestConcern.Name, budget);
            int bribeReputation = BribeController.ComputeMaxReputationGain(assignment.Actor.Staff, district, budget);
            // The difference is positive when bribery gains more reputation than a sortie with the
            // same budget.
            int difference = bribeReputation - sortieReputation;

            if (difference >= minReputationGainDifference.Value)
            {
                Rank = rankIfMet.Value;
                Bonus = bonusIfMet.Value;
                Multiplier = multiplierIfMet.Value;
            }
            else
            {
                // The multiplier is the fraction of the required lead that was reached: a
                // difference of 25 against 100 gives 0.25, and a zero or negative difference gives
                // a multiplier of zero or below.
                Rank = -1;
                Multiplier = (float)difference / (float)minReputationGainDifference.Value;
                Reason = "BribeBetterThanCampaignConsideration: " + difference;
            }
        }

        /// <summary>
        /// Prefers the best concern that CoreUtils finds for the candidate; when there is none, it
        /// returns the district's first concern so the sortie estimate always has a concern name.
        /// </summary>
        private static ConcernViewModel ResolveBestConcern(DistrictViewModel district, CandidateViewModel candidate)
        {
            ConcernViewModel bestConcern = CoreUtils.GetBestConcern(district, candidate);

            if (bestConcern == null)
            {
                return district.Concerns[0];
            }

            return bestConcern;
        }
    }
}
