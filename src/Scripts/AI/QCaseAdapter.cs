/*
 * Rule cases that push high-priority tasks for an AI candidate in a district, run by QCaseManager
 * in a fixed order against one shared resolvedTasks list. Each case checks game state and, when
 * its conditions hold, builds a task through the generator map entry for its task name, tags it
 * with QValue and QValueRank, and appends it. QCaseAdapter adds the HasNearby staff test, and
 * ScheduledCase lets its subclasses act only on day 1 and on days that fall on their interval.
 * Cases only append; none removes or reorders tasks already in the list.
 */
using Common.Utils;

namespace Game
{
    class LastTurnCampaignCase : QCaseAdapter
    {
        public override void Process(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            CampaignManagerViewModel manager = candidate.ParentCandidatesManager.CampaignManager;
            // Acts only once the computed day number has reached the campaign's total days; then
            // it adds both a Campaign and a Bribe task.
            if (manager.ComputeDayNumber() < manager.TotalDays)
            {
                return;
            }

            ITask campaignTask = generatorMap.Get("Campaign")(candidate, district);
            campaignTask.AddParameter("QValue", 1000f);
            campaignTask.AddParameter("QValueRank", 1000);
            resolvedTasks.Add(campaignTask);

            ITask bribeTask = generatorMap.Get("Bribe")(candidate, district);
            bribeTask.AddParameter("QValue", 1000f);
            bribeTask.AddParameter("QValueRank", 1000);
            resolvedTasks.Add(bribeTask);
        }
    }

    /// <summary>
    /// Fires a Report task only when the opponent has at least 2 unchecked scandals, reputation of
    /// at least 10000, and a reporter (or the candidate, for a Report unique action) is near the
    /// district.
    /// </summary>
    class MustReportCase : QCaseAdapter
    {
        const int MINIMUM_SCANDAL = 2;
        const int MINIMUM_REPUTATION = 10000;

        public override void Process(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            ScandalViewModel opponentScandal = district.FindScandal(candidate.Opponent.Identifier);
            if (opponentScandal.UncheckedCount < MINIMUM_SCANDAL)
            {
                return;
            }
            ReputationViewModel reputation = district.FindReputation(candidate.Opponent.Identifier);
            if (reputation.Value < MINIMUM_REPUTATION)
            {
                return;
            }

            if (HasNearby(candidate, district, StaffType.Reporter, "Report"))
            {
                ITask task = generatorMap.Get("Report")(candidate, district);
                task.AddParameter("QValue", 1000f);
                task.AddParameter("QValueRank", 1000);
                resolvedTasks.Add(task);
            }
        }
    }

    /// <summary>
    /// Implements QCase directly, so it has no HasNearby test; it fires whenever the candidate's
    /// own displayed scandal count is 3 or more.
    /// </summary>
    class MustSettleCase : QCase
    {
        const int SCANDAL_THRESHOLD = 3;

        public void Process(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            if (scandal.DisplayCount >= SCANDAL_THRESHOLD)
            {
                ITask task = generatorMap.Get("Settle")(candidate, district);
                task.AddParameter("QValue", 1000f);
                task.AddParameter("QValueRank", 1000);
                resolvedTasks.Add(task);
            }
        }
    }

    class MustThreatenCase : QCaseAdapter
    {
        const float THREATEN_PROBABILITY = 0.5f;

        /// <summary>
        /// The gates run in order: opponent staff present here, a coin flip, own scandals not above
        /// the candidate's threshold, and the district being the candidate's funds source or
        /// bailiwick.
        /// </summary>
        public override void Process(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            if (!HasOpponentStaff(candidate, district))
            {
                return;
            }
            // Random.value lies in 0 to 1, so about half the calls continue past this point.
            if (UnityEngine.Random.value > THREATEN_PROBABILITY)
            {
                return;
            }

            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            if (scandal.DisplayCount > candidate.ScandalThreshold)
            {
                return;
            }

            if (district.IsFundsSource(candidate.Identifier) || district.IsBailiwick(candidate.Identifier))
            {
                ITask task = generatorMap.Get("Threaten")(candidate, district);
                // When the generator returns null, nothing is added.
                if (task == null) return;
                task.AddParameter("QValue", ComputeQValue(candidate, district));
                task.AddParameter("QValueRank", 1000);
                resolvedTasks.Add(task);
            }
        }

        /// <summary>
        /// Returns true as soon as any of the opponent's staff has this district as its current
        /// district.
        /// </summary>
        static bool HasOpponentStaff(CandidateViewModel candidate, DistrictViewModel district)
        {
            for (int i = 0; i < candidate.Opponent.StaffList.Count; ++i)
            {
                StaffViewModel candidateStaff = candidate.Opponent.StaffList[i];
                if (candidateStaff.CurrentDistrict.Equals(district.Identifier))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Example: a funds patron relationship of 50 gives 0.5, a reputation of 100000 gives 0.5,
        /// so the Q value is 1000 * 0.5 * 0.5 = 250.
        /// </summary>
        static float ComputeQValue(CandidateViewModel candidate, DistrictViewModel district)
        {
            PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);
            float patronFactor = relationship.Value / 100f;

            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
            float reputationFactor = reputation.Value / 200000f;

            return 1000f * patronFactor * reputationFactor;
        }
    }

    abstract class QCaseAdapter : QCase
    {
        public abstract void Process(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks);

        /// <summary>
        /// Checks first for staff of the given type near the district; only when the candidate's
        /// unique action matches taskId does the candidate's own staff unit count instead.
        /// </summary>
        protected static bool HasNearby(CandidateViewModel candidate, DistrictViewModel district, StaffType staffType, string taskId)
        {
            StaffViewModel staff = candidate.GetStaffWithType(staffType);
            if (staff != null && CoreUtils.IsNearby(staff, district))
            {
                return true;
            }
            if (candidate.UniqueAction.Equals(taskId))
            {
                StaffViewModel candidateStaff = candidate.GetCandidateStaff();
                return CoreUtils.IsNearby(candidateStaff, district);
            }
            return false;
        }
    }

    class QCaseManager
    {
        readonly QTaskGeneratorMap generatorMap;
        /// <summary>
        /// List order is the order in which cases append to resolvedTasks.
        /// </summary>
        SimpleList<QCase> caseList = new SimpleList<QCase>();

        public QCaseManager(QTaskGeneratorMap generatorMap)
        {
            this.generatorMap = generatorMap;

            caseList.Add(new MustSettleCase());
            caseList.Add(new MustReportCase());
            caseList.Add(new MustThreatenCase());
            caseList.Add(new ScheduledBlockadeCase());
            caseList.Add(new ScheduledFabricateCase());
            caseList.Add(new ScheduledPeoplePowerCase());
            caseList.Add(new LastTurnCampaignCase());
        }

        public void Process(CandidateViewModel candidate, DistrictViewModel district, SimpleList<ITask> resolvedTasks)
        {
            for (int i = 0; i < caseList.Count; ++i)
            {
                caseList[i].Process(candidate, district, generatorMap, resolvedTasks);
            }
        }
    }

    class ScheduledBlockadeCase : ScheduledCase
    {
        public ScheduledBlockadeCase()
            : base(3)
        {
        }

        protected override void DoScheduledProcess(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            // Needs security staff nearby, then the district must be the opponent's funds source
            // or bailiwick.
            if (!HasNearby(candidate, district, StaffType.Security, "Blockade"))
                return;

            if (district.IsFundsSource(candidate.Opponent.Identifier) || district.IsBailiwick(candidate.Opponent.Identifier))
            {
                ITask task = generatorMap.Get("Blockade")(candidate, district);
                task.AddParameter("QValue", ComputeQValue(candidate, district));
                task.AddParameter("QValueRank", 1000);
                resolvedTasks.Add(task);
            }
        }

        /// <summary>
        /// Uses the opponent's funds patron relationship and funds ratio; for example, a
        /// relationship of 80 and an AvailableRatio of 0.25 give 1000 * 0.8 * 0.25 = 200.
        /// </summary>
        static float ComputeQValue(CandidateViewModel candidate, DistrictViewModel district)
        {
            PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Opponent.Identifier);
            float patronFactor = relationship.Value / 100f;

            FundsViewModel funds = district.FindFunds(candidate.Opponent.Identifier);

            return 1000f * patronFactor * funds.AvailableRatio;
        }
    }

    abstract class ScheduledCase : QCaseAdapter
    {
        readonly int intervalDays;
        int currentDay;

        protected abstract void DoScheduledProcess(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks);

        public ScheduledCase(int intervalDays)
        {
            this.intervalDays = intervalDays;
            Assertion.Assert(this.intervalDays > 0);
        }

        /// <summary>
        /// Day 1 always fires; after that it fires when the day modulo intervalDays is 1, so an
        /// interval of 3 fires on days 1, 4 and 7, and an interval of 2 on days 1, 3 and 5. Because
        /// currentDay is set to today before the test, every call on a matching day fires, not just
        /// the first.
        /// </summary>
        public override void Process(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            int day = GetDayNumber();
            if (day == 1)
            {
                DoScheduledProcess(candidate, district, generatorMap, resolvedTasks);
                currentDay = day;
                return;
            }

            if (currentDay != day)
            {
                currentDay = day;
            }

            if (currentDay % intervalDays == 1)
            {
                DoScheduledProcess(candidate, district, generatorMap, resolvedTasks);
            }
        }

        /// <summary>
        /// The day number comes from whatever resolver is registered for GetDayNumber in the query
        /// system.
        /// </summary>
        static int GetDayNumber()
        {
            return Common.Query.QuerySystem.Query<int>("GetDayNumber");
        }

    }

    class ScheduledFabricateCase : ScheduledCase
    {
        public ScheduledFabricateCase()
            : base(2)
        {
        }

        protected override void DoScheduledProcess(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            if (!HasNearby(candidate, district, StaffType.Agent, "Fabricate"))
                return;

            // Fires only in the opponent's bailiwick and only after an agent (or matching unique
            // action) is found nearby.
            if (district.IsBailiwick(candidate.Opponent.Identifier))
            {
                ITask task = generatorMap.Get("Fabricate")(candidate, district);
                task.AddParameter("QValue", ComputeQValue(candidate, district));
                task.AddParameter("QValueRank", 1000);
                resolvedTasks.Add(task);
            }
        }

        /// <summary>
        /// The patron factor is inverted, so a weaker opponent influence relationship scores
        /// higher: a relationship of 20 gives 0.8, a reputation of 50000 gives 0.25, so the result
        /// is 1000 * 0.8 * 0.25 = 200.
        /// </summary>
        static float ComputeQValue(CandidateViewModel candidate, DistrictViewModel district)
        {
            PatronViewModel patron = district.FindPatronByType(PatronType.Influence);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Opponent.Identifier);
            float patronFactor = 1 - (relationship.Value / 100f);

            ReputationViewModel reputation = district.FindReputation(candidate.Opponent.Identifier);
            float reputationFactor = reputation.Value / 200000f;

            return 1000f * patronFactor * reputationFactor;
        }
    }

    class ScheduledPeoplePowerCase : ScheduledCase
    {
        public ScheduledPeoplePowerCase()
            : base(2)
        {
        }

        protected override void DoScheduledProcess(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks)
        {
            if (!HasNearby(candidate, district, StaffType.Activist, "PeoplePower"))
                return;

            // With no undecided voters left, no People Power task is made.
            if (district.UndecidedVoterCount <= 0)
            {
                return;
            }
            ITask task = generatorMap.Get("PeoplePower")(candidate, district);
            if (task == null) return;
            task.AddParameter("QValue", ComputeQValue(candidate, district));
            task.AddParameter("QValueRank", 1000);
            resolvedTasks.Add(task);
        }

        /// <summary>
        /// Scales only with the candidate's own influence patron relationship; a value of 40 gives
        /// 1000 * 0.4 = 400.
        /// </summary>
        static float ComputeQValue(CandidateViewModel candidate, DistrictViewModel district)
        {
            PatronViewModel patron = district.FindPatronByType(PatronType.Influence);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);
            float patronFactor = relationship.Value / 100f;

            return 1000f * patronFactor;
        }
    }
}
