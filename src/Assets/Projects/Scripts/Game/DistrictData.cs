/*
 * Holds one district's runtime data: id and display name, static data, population weight, and
 * lists of reputations, concerns, neighbor ids, patrons and candidate bonuses. The lists are
 * filled through the Add methods. They are exposed as IEnumerable views of the backing lists, so
 * later adds show through to earlier readers. LocalizedDisplayName translates the display name
 * under Districts/.
 */
using System.Collections.Generic;

namespace Game
{
    public class DistrictData
    {
        private readonly string id;
        private readonly string displayName;

        private int populationWeight;

        private DistrictStaticData staticData;

        private readonly List<ReputationData> reputations;
        private readonly List<ConcernData> concerns;
        private readonly List<string> neighbors;
        private readonly List<PatronData> patrons;
        private readonly List<CandidateBonusData> bonuses;

        public DistrictData(string id, string displayName, DistrictStaticData staticData)
        {
            this.id = id;
            this.displayName = displayName;
            this.staticData = staticData;

            // Static data is required. The check runs on the stored field after assignment.
            Assertion.AssertNotNull(this.staticData);

            // These capacities are initial sizes only; each list still grows on Add.
            this.reputations = new List<ReputationData>(2);
            this.concerns = new List<ConcernData>(2);
            this.neighbors = new List<string>();
            this.patrons = new List<PatronData>(3);
            this.bonuses = new List<CandidateBonusData>();
        }

        public void AddReputation(ReputationData reputation)
        {
            reputations.Add(reputation);
        }

        public void AddConcern(string name, int value)
        {
            // Each call stores a new ConcernData pair. Adding the same name twice keeps both
            // entries.
            concerns.Add(new ConcernData(name, value));
        }

        public void AddNeighbor(string neighbor)
        {
            // Neighbors are stored as ids, not DistrictData references, and duplicates are not
            // filtered.
            neighbors.Add(neighbor);
        }

        public void AddPatron(PatronData patron)
        {
            patrons.Add(patron);
        }

        public void AddBonus(CandidateBonusData bonus)
        {
            bonuses.Add(bonus);
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        public string LocalizedDisplayName
        {
            get
            {
                return LocalizationCenter.GetTranslation("Districts/" + displayName);
            }
        }

        public IEnumerable<ReputationData> Reputations
        {
            get
            {
                return reputations;
            }
        }

        public IEnumerable<ConcernData> Concerns
        {
            get
            {
                return concerns;
            }
        }

        public IEnumerable<string> Neighbors
        {
            get
            {
                return neighbors;
            }
        }

        public IEnumerable<PatronData> Patrons
        {
            get
            {
                return patrons;
            }
        }

        public IEnumerable<CandidateBonusData> Bonuses
        {
            get
            {
                return bonuses;
            }
        }

        /// <summary>
        /// The getter never returns less than 1. An unset weight of 0 or a negative one reads as 1,
        /// while the setter stores the raw value.
        /// </summary>
        public int PopulationWeight
        {
            get
            {
                return populationWeight <= 0 ? 1 : populationWeight;
            }

            set
            {
                populationWeight = value;
            }
        }

        public DistrictStaticData StaticData
        {
            get
            {
                return staticData;
            }
        }
    }
}
