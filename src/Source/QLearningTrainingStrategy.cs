/*
 * Drives a candidate's turn during Q-table training by choosing one reward-model task generator
 * per turn. Awake loads the exploitation rate, PrepareTaskGenerators raises it by 2 percent per
 * call and builds one generator per reward model keyed by model name, PlanTurn refreshes the voter
 * counts and the reachable opponent bailiwick flag, and Plan reads those figures to pick a single
 * generator before deferring to the base class. Plan relies on the values PlanTurn stores, so
 * PlanTurn has to run first for them to be current.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Strategy that picks one reward model per turn for q table training
    /// </summary>
    class QTableTrainingStrategy : AiStrategy
    {
        /// <summary>
        /// Name of the game variable holding the starting exploitation rate; it is read again
        /// whenever the rate grows past 1.
        /// </summary>
        [SerializeField] string exploitationRateGameVariable = "Player1ExploitationRate";
        [Tooltip("We show it here for debugging purposes only.")]
        [SerializeField] float exploitationRate = 0.5f;

        Dictionary<string, QTaskGenerator> generatorsMap = new Dictionary<string, QTaskGenerator>();
        ElectionCountManager electionCountManager = new ElectionCountManager();
        DistrictsCollector districtsCollector = new DistrictsCollector();
        /// <summary>
        /// Set by PlanTurn and read by Plan; it stays false until PlanTurn has run.
        /// </summary>
        bool hasReachableOpponentBailiwick;

        public override void Awake() 
        {
            base.Awake();
            exploitationRate = GameVariablesQuery.GetFloat(exploitationRateGameVariable);
        }

        protected override void PrepareTaskGenerators()
        {
            // The rate compounds per call: 0.5 becomes 0.51, then 0.5202, and once it passes 1 it
            // is reset to the game variable's value.
            exploitationRate *= 1.02f;
            Debug.Log("Exploitation: " + exploitationRate);
            if (exploitationRate > 1f)
            {
                exploitationRate = GameVariablesQuery.GetFloat(exploitationRateGameVariable);
            }
            AddGenerator(new FundsSourceRewardModel());
            AddGenerator(new JustBailiwickRewardModel());
            AddGenerator(new SecureBailiwickRewardModel());
            AddGenerator(new HarassRewardModel());
            AddGenerator(new FullyOwnedRewardModel());
            AddGenerator(new SecureRewardModel());
        }

        void AddGenerator(IRewardModel rewardModel)
        {
            // Each generator keeps the exploitation rate as it stands at creation, so generators
            // built later in a run get the grown rate.
            QTaskGenerator generator = new QTaskGenerator(Candidate, exploitationRate, rewardModel);
            generator.Init();
            // The indexer overwrites an earlier generator with the same name, so repeated calls
            // replace entries rather than throwing on duplicate keys.
            generatorsMap[rewardModel.Name] = generator;
        }

        public override void PlanTurn()
        {
            var modelRoot = Candidate.ParentCandidatesManager.ParentModelCenter;
            electionCountManager.ProcessVoterCount(modelRoot);
            electionCountManager.ComputeTotalVoters();
            hasReachableOpponentBailiwick = HasReachableOpponentBailiwick();
        }

        /// <summary>
        /// Selects one reward model for this turn:
        /// 1) FundsSource if there are too few funds sources
        /// 2) Harass if leading in percentage and an opponent bailiwick is reachable
        /// 3) Harass if both hold at least half of the districts as bailiwicks and an opponent bailiwick is reachable
        /// 4) Secure or FullyOwned if bailiwicks exceed half of the districts
        /// 5) SecureBailiwick or JustBailiwick otherwise
        /// </summary>
        public override void Plan()
        {
            // Cleared first so that only the one generator chosen below is active this turn.
            resourceAssignment.ClearTaskGenerators();

            var districtsManager = Candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager;
            int selfBailiwick = districtsManager.GetBailiwickCount(Candidate.Identifier);
            int opponentBailiwick = districtsManager.GetBailiwickCount(Candidate.Opponent.Identifier);
            int fundSourceCount = GetFundSourceCount();

            float selfPercentage = electionCountManager.ResolvePercentage(Candidate);
            float opponentPercentage = electionCountManager.ResolvePercentage(Candidate.Opponent);
            // Integer division: with 7 districts this is 3, so the Secure branch below needs at
            // least 4 bailiwicks.
            int electorateDistrictMin = districtsManager.CurrentMapDistricts.Count / 2;

            // Funding comes first while there are fewer than 5 sources and either the bailiwicks
            // at least match the sources or there are fewer than 3; with 4 sources and 3
            // bailiwicks neither holds and the checks move on, while 2 sources always pick this
            // branch.
            if (fundSourceCount < 5 && (fundSourceCount <= selfBailiwick || fundSourceCount < 3))
            {
                resourceAssignment.AddTaskGenerator(GetTaskGenerator("FundsSource"));
                Debug.Log("FundsSource");
            }
            else if (Comparison.TolerantGreaterThanOrEquals(selfPercentage - opponentPercentage, 0.075f) && selfBailiwick >= 2 && hasReachableOpponentBailiwick)
            {
                // Reached when the candidate's value from ResolvePercentage leads the opponent's
                // by at least 0.075 within tolerance, for example 0.52 against 0.44, with at least
                // 2 bailiwicks and an opponent bailiwick in reach.
                resourceAssignment.AddTaskGenerator(GetTaskGenerator("Harass"));
                Debug.Log("Harass strategy");
            }
            else if (opponentBailiwick >= electorateDistrictMin && selfBailiwick >= electorateDistrictMin && hasReachableOpponentBailiwick)
            {
                resourceAssignment.AddTaskGenerator(GetTaskGenerator("Harass"));
                Debug.Log("Harass because losing");
            }
            else if (selfBailiwick >= electorateDistrictMin + 1)
            {
                // The Secure models end a run only when the scandal count is within the threshold,
                // so they are chosen only when the candidate has a way to lower scandal.
                if (CanReduceScandal())
                {
                    resourceAssignment.AddTaskGenerator(GetTaskGenerator("Secure"));
                    Debug.Log("Strategy: Secure");
                }
                else
                {
                    resourceAssignment.AddTaskGenerator(GetTaskGenerator("FullyOwned"));
                    Debug.Log("Strategy: FullyOwned");
                }
            }
            else
            {
                if (CanReduceScandal())
                {
                    resourceAssignment.AddTaskGenerator(GetTaskGenerator("SecureBailiwick"));
                    Debug.Log("Strategy: SecureBailiwick");
                }
                else
                {
                    resourceAssignment.AddTaskGenerator(GetTaskGenerator("JustBailiwick"));
                    Debug.Log("Strategy: JustBailiwick");
                }
            }

            base.Plan();
        }

        bool CanReduceScandal()
        {
            // Either a Settle unique action or a lawyer on the staff counts as a way to reduce
            // scandal.
            if (Candidate.UniqueAction.Equals("Settle"))
            {
                return true;
            }
            return Candidate.GetStaffWithType(StaffType.Lawyer) != null;
        }

        ITaskGenerator GetTaskGenerator(string rewardModelName)
        {
            // The dictionary indexer throws KeyNotFoundException when no model with this name was
            // added by PrepareTaskGenerators.
            return generatorsMap[rewardModelName];
        }

        int GetFundSourceCount()
        {
            int count = 0;
            // Counts over every district view returned by the query system, not only the districts
            // of the current map.
            var views = Common.Query.QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");
            foreach (var view in views)
            {
                if (view.District.IsFundsSource(Candidate.Identifier))
                {
                    ++count;
                }
            }
            return count;
        }

        bool HasReachableOpponentBailiwick()
        {
            string opponentId = Candidate.Opponent.Identifier;
            var districtsManager = Candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager;
            for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; ++i)
            {
                DistrictViewModel district = districtsManager.CurrentMapDistricts[i];
                if (!district.IsBailiwick(opponentId))
                {
                    continue;
                }
                // check if opponent bailiwick is reachable
                int distance = CoreUtils.GetDistance(district.Identifier, Candidate.StartingDistrict);
                // Returns on the first opponent bailiwick within a distance of 2 from the
                // candidate's starting district; farther ones do not count as reachable.
                if (distance <= 2)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
