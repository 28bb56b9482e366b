/*
 * Considerations that score one candidate's district options for the utility brain. Each reads the
 * District and Candidate parameters stored on the option, lets the base ComputeUtilities run
 * first, then overwrites Multiplier (and, in one case, Rank) from game data. Where a factor would
 * come out as zero, several of them use a small multiplier such as 0.01 instead.
 */
using Common.Query;
using Common.Utils;
using UtilityBrain;

namespace Game
{
    class DistanceFromStartingDistrictConsideration : ConsiderationAdapter
    {
        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;
            DistrictViewModel candidateStartingDistrict = CoreUtils.GetDistrictViewModel(candidate.StartingDistrict);
            PatronViewModel patron = candidateStartingDistrict.FindPatronByType(PatronType.Influence);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Opponent.Identifier);
            // When the opponent's influence relationship in the candidate's starting district is
            // 60 or more, the base values are left unchanged.
            if (relationship.Value >= 60)
            {
                return;
            }

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            int distance = CoreUtils.GetDistance(candidate.StartingDistrict, district.Identifier);
            // Closer districts score higher: distance 0 gives Rank 10 and Multiplier 1, while
            // distance 3 gives Rank 7 and Multiplier 0.25.
            Rank = 10 - distance;
            Multiplier = 1f / (distance + 1);
        }
    }

    class HigherFundsSourceNeighborsConsideration : ConsiderationAdapter
    {
        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;
            
            int fundsSourceNeighborCount = GetFundsSourceNeighborCount(district, candidate.Identifier);
            if (fundsSourceNeighborCount == 0)
            {
                Multiplier = 0.01f;
                return;
            }
            // Example: 3 neighbouring funds sources give 3 / 7, about 0.43.
            Multiplier = fundsSourceNeighborCount / 7f;
        }

        static int GetFundsSourceNeighborCount(DistrictViewModel district, string candidateId)
        {
            int count = 0;
            for (int i = 0; i < district.Neighbors.Count; ++i)
            {
                DistrictViewModel neighbor = CoreUtils.GetDistrictViewModel(district.Neighbors[i]);
                if (neighbor.IsFundsSource(candidateId))
                {
                    ++count;
                }
            }
            return count;
        }
    }

    class HigherMatchingConcernConsideration : ConsiderationAdapter
    {
        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;
            ConcernViewModel bestConcern = CoreUtils.GetBestConcern(district, candidate);
            // Without a best concern, or with one valued 0, the option gets 0.01; otherwise a
            // value of 65 gives 0.65.
            if (bestConcern == null || bestConcern.Value == 0)
            {
                Multiplier = 0.01f;
                return;
            }

            Multiplier = bestConcern.Value / 100f;
        }
    }

    class HigherPatronRelationshipConsideration : ConsiderationAdapter
    {
        readonly PatronType patronType;

        public HigherPatronRelationshipConsideration(PatronType patronType)
        {
            this.patronType = patronType;
        }

        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;

            PatronViewModel patron = district.FindPatronByType(patronType);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);
            // A relationship of 0 gives 0.01 rather than 0; otherwise a value of 75 gives 0.75.
            if (relationship.Value == 0)
            {
                Multiplier = 0.01f;
                return;
            }

            Multiplier = relationship.Value / 100f;
        }
    }

    class HigherPopulationConsideration : ConsiderationAdapter
    {
        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            // Scales against the largest district population; 5000 against 20000 gives 0.25.
            int largestPopulation = QuerySystem.Query<int>("GetLargestDistrictPopulation");
            Assertion.Assert(district.Population <= largestPopulation);
            Multiplier = district.Population / (float)largestPopulation;
        }
    }

    class LesserScandalCountConsideration : ConsiderationAdapter
    {
        const int MAX_SCANDAL_COUNT = 10;

        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;

            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            // Scandals are clamped at 10: 4 gives 0.6, and 10 or more gives 0.
            int scandalCount = scandal.DisplayCount > MAX_SCANDAL_COUNT ? MAX_SCANDAL_COUNT : scandal.DisplayCount;

            Multiplier = 1f - (scandalCount / (float)MAX_SCANDAL_COUNT);
        }
    }

    class LowerPopulationConsideration : ConsiderationAdapter
    {
        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            // The reciprocal of population, so a population of 1000 gives 0.001 and smaller
            // districts score higher.
            Multiplier = 1f / district.Population;
        }
    }

    class NotBlockadedConsideration : ConsiderationAdapter
    {
        public override void ComputeUtilities(Option option)
        {
            base.ComputeUtilities(option);

            DistrictViewModel district = option.GetParameter("District") as DistrictViewModel;
            CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;

            // Only districts under the opponent's blockade are pushed down; other districts keep
            // the base multiplier.
            if (district.IsBlockadedBy(candidate.Opponent.Identifier))
            {
                Multiplier = 0.001f;
            }
        }
    }
}
