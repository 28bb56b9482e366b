/*
 * Builds the candidate AI's task list for a turn from a learned action-value network, with random
 * roulette picks as exploration and fallback. A poor candidate gets only RaiseFunds tasks, one per
 * weighted district. Otherwise special cases run first, then weighted districts are walked until
 * two non-blockaded ones (or all of them, if fewer) have tasks. Each district gets either ten
 * random tasks or tasks for the network's actions, each scored by a QValue parameter. All paths
 * share the resolvedTasks buffer, which is cleared per district and flushed into the task list as
 * four copies of each task. The network is loaded on first use and dropped again by Init.
 */
using System.Collections.Generic;
using Delver;
using UnityEngine;
using Common.Query;
using Common.Utils;

namespace Game
{
    internal class QTaskGenerator : DistrictActionGenerator
    {
        /// <summary>
        /// Signature shared by every task factory below; a factory may return null when the task
        /// cannot be built for that candidate and district, and callers either skip it or try
        /// again.
        /// </summary>
        public delegate ITask TaskGenerator( CandidateViewModel candidate, DistrictViewModel district );

        /// <summary>
        /// Chance of exploiting the network on a non-poor turn: exploration happens when
        /// Random.value exceeds it, so 0.8 means about one turn in five explores.
        /// </summary>
        private float exploitationRate;
        private DistrictTargetManager districtTargetManager;
        private IRewardModel rewardModel;
        private Roulette<TaskGenerator> roulette = new Roulette<TaskGenerator>();
        /// <summary>
        /// Action name to generator lookup, used to turn network outputs into tasks; unlike the
        /// roulette it also holds RaiseFunds.
        /// </summary>
        private QTaskGeneratorMap generatorMap = new QTaskGeneratorMap();
        /// <summary>
        /// Scratch buffer for the district being processed; each path clears it, fills it, then
        /// copies it into the task list.
        /// </summary>
        private SimpleList<ITask> resolvedTasks = new SimpleList<ITask>();
        private NeuralNetwork neuralNetwork;
        /// <summary>
        /// Rebuilt for every state by PopulateBestActions, in the same order as actionValueList.
        /// </summary>
        private SimpleList<QActionEntry> bestActionList = new SimpleList<QActionEntry>();
        /// <summary>
        /// Reused network input, refilled from the state on each PopulateBestActions call.
        /// </summary>
        private NeuralInput input = new NeuralInput();
        private List<QActionEntry> actionValueList = new List<QActionEntry>();
        private QCaseManager caseManager;
        /// <summary>
        /// Caps how many non-blockaded districts with tasks are processed in the non-poor path.
        /// </summary>
        private const int MAX_TARGET_DISTRICTS = 2;

        /// <summary>
        /// Registers every generator twice: weighted in the roulette for random picks, and by
        /// action name in the map for network-driven picks.
        /// </summary>
        public QTaskGenerator(CandidateViewModel candidate, float exploitationRate, IRewardModel
            rewardModel) : base( candidate ) {
            districtTargetManager = new DistrictTargetManager( candidate );
            this.exploitationRate = exploitationRate;
            this.rewardModel = rewardModel;

            // Weights are out of 20 and add up to 20/20, so Blockade, Fabricate, Threaten,
            // GiftPopularityPatron and Expel are each twice as likely as each of the other ten;
            // RaiseFunds is never picked at random.
            float total = 20;
            roulette.Add( GenerateRally, 1f / total );
            roulette.Add( GenerateCampaign, 1f / total );
            roulette.Add( GenerateBribe, 1f / total );
            roulette.Add( GenerateBlockade, 2f / total );
            roulette.Add( GenerateFabricate, 2f / total );
            roulette.Add( GenerateThreaten, 2f / total );
            roulette.Add( GenerateGiftFundPatron, 1f / total );
            roulette.Add( GenerateGiftInfluencePatron, 1f / total );
            roulette.Add( GenerateGiftPopularityPatron, 2f / total );
            roulette.Add( GenerateSettle, 1f / total );
            roulette.Add( GenerateInvestigate, 1f / total );
            roulette.Add( GenerateExpel, 2f / total );
            roulette.Add( GenerateReport, 1f / total );
            roulette.Add( GeneratePeoplePower, 1f / total );
            roulette.Add( GenerateInspire, 1f / total );

            // Keys must equal the action strings from TaskIds.ResolveAction, because ResolveTasks
            // looks generators up by them and silently skips any action with no entry.
            generatorMap.Add( "Rally", GenerateRally );
            generatorMap.Add( "Campaign", GenerateCampaign );
            generatorMap.Add( "Bribe", GenerateBribe );
            generatorMap.Add( "Blockade", GenerateBlockade );
            generatorMap.Add( "RaiseFunds", GenerateRaiseFunds );
            generatorMap.Add( "Fabricate", GenerateFabricate );
            generatorMap.Add( "Threaten", GenerateThreaten );
            generatorMap.Add( "GiftFundPatron", GenerateGiftFundPatron );
            generatorMap.Add( "GiftInfluencePatron", GenerateGiftInfluencePatron );
            generatorMap.Add( "GiftPopularityPatron", GenerateGiftPopularityPatron );
            generatorMap.Add( "Settle", GenerateSettle );
            generatorMap.Add( "Investigate", GenerateInvestigate );
            generatorMap.Add( "Expel", GenerateExpel );
            generatorMap.Add( "Report", GenerateReport );
            generatorMap.Add( "PeoplePower", GeneratePeoplePower );
            generatorMap.Add( "Inspire", GenerateInspire );

            // The case manager receives the same map instance that was just filled.
            caseManager = new QCaseManager( generatorMap );
        }

        /// <summary>
        /// Drops the cached network so the next PopulateBestActions queries and copies it again.
        /// </summary>
        public void Init() {
            neuralNetwork = null;
        }

        /// <summary>
        /// The poor check comes first, so a poor candidate never reaches the network or the special
        /// cases.
        /// </summary>
        public override void Generate(TaskList taskList) {
            if (QStateResolver.IsPoor( Candidate ))
                ResolveRaiseFundsTasks( taskList );
            else
                ResolveNonRaiseFundsTasks( taskList );
        }

        /// <summary>
        /// Adds one RaiseFunds task, stored as four entries, for every weighted district; three
        /// districts give twelve entries.
        /// </summary>
        private void ResolveRaiseFundsTasks(TaskList taskList) {
            districtTargetManager.PrepareDistricts();
            districtTargetManager.ProcessOptions();

            Assertion.Assert( districtTargetManager.WeightedDistrictCount > 0,
                "Check district target considerations. One of them may have caused for every district to return " +
                "zero." );

            Assertion.Assert( districtTargetManager.WeightedDistrictCount > 0 );
            
            for (int i = 0; i < districtTargetManager.WeightedDistrictCount; i++) {
                DistrictViewModel district = districtTargetManager.GetWeightedDistrictAt( i );
                
                resolvedTasks.Clear();
                resolvedTasks.Add( GenerateRaiseFunds( Candidate, district ) );
                AddResolvedTasksToTaskList( taskList );
            }
            
            Assertion.Assert( taskList.Count > 0 );
        }

        private void ResolveNonRaiseFundsTasks(TaskList taskList) {
            districtTargetManager.PrepareDistricts();
            districtTargetManager.ProcessOptions();

            Assertion.Assert( districtTargetManager.WeightedDistrictCount > 0 );

            // Special cases run before the per-district loop, so their tasks come first and
            // already count for the later emptiness checks.
            ProcessSpecialCases( taskList );

            // With two or more weighted districts this is 2; with one it is 1.
            int maxTargetDistricts = Mathf.Min( MAX_TARGET_DISTRICTS, districtTargetManager.WeightedDistrictCount );
            int processCount = 0;

            // The explore/exploit choice is made once per call, so every district in this pass
            // uses the same mode.
            bool explore = Random.value > exploitationRate;

            for (int i = 0; i < districtTargetManager.WeightedDistrictCount; i++) {
                DistrictViewModel district = null;
                resolvedTasks.Clear();

                if (explore) {
                    // Exploration ignores i and picks from the first half of the weighted list;
                    // the int overload of Random.Range excludes its upper bound, so with 5
                    // districts the index is 0 or 1, and with one district both bounds are 0 and
                    // index 0 is used.
                    district = districtTargetManager.GetWeightedDistrictAt( Random.Range( 0, 
                        districtTargetManager.WeightedDistrictCount / 2 ) );
                    // All ten random tasks share a QValue of 1000.
                    AddRandomTasks( district, 1000 );
                }
                else {
                    district = districtTargetManager.GetWeightedDistrictAt( i );
                    // In exploit mode, a district already meeting the reward model's terminal
                    // condition gets no tasks at all, not even the default RaiseFunds and
                    // PeoplePower below.
                    if (rewardModel.IsTerminal( Candidate, district ))
                        continue;
                    ResolveTasks( Candidate, district );
                }

                // Each processed district also gets a DefaultRaiseFunds task and, when command
                // points allow, a PeoplePower task; neither carries a QValue parameter.
                resolvedTasks.Add( GenerateDefaultRaiseFunds( Candidate, district ) );
                ITask task = GeneratePeoplePower( Candidate, district );
                if (task != null)
                    resolvedTasks.Add( GeneratePeoplePower( Candidate, district ) );

                AddResolvedTasksToTaskList( taskList );

                // Only districts not blockaded by the opponent count toward the cap, so blockaded
                // districts receive tasks without using up one of the slots.
                if (resolvedTasks.Count > 0 && !district.IsBlockadedBy( Candidate.Opponent.Identifier )) {
                    processCount++;
                    if (processCount >= maxTargetDistricts)
                        break;
                }
            }

            // If nothing was added, for example every district is terminal in exploit mode and no
            // special case fired, it first tries one random task per non-terminal weighted
            // district, then one per district of any kind.
            if (taskList.Count == 0)
                ResolveRandomTasksFromWeightedDistricts( taskList );

            if (taskList.Count == 0)
                ResolveRandomTasks( taskList );

            Assertion.Assert( taskList.Count > 0 );
        }

        /// <summary>
        /// Lets the case manager inspect every weighted district and fill the buffer; districts
        /// where it adds nothing add nothing to the list.
        /// </summary>
        private void ProcessSpecialCases(TaskList taskList) {
            for (int i = 0; i < districtTargetManager.WeightedDistrictCount; i++) {
                DistrictViewModel district = districtTargetManager.GetWeightedDistrictAt( i );
                
                resolvedTasks.Clear();
                caseManager.Process( Candidate, district, resolvedTasks );
                if (resolvedTasks.Count > 0)
                    AddResolvedTasksToTaskList( taskList );
            }
        }

        /// <summary>
        /// Adds ten roulette-picked tasks for one district, all tagged with the same QValue.
        /// </summary>
        private void AddRandomTasks(DistrictViewModel district, float qValue) {
            for (int i = 0; i < 10; i++) {
                ITask task = GenerateRandomTask( Candidate, district );
                task.AddParameter( "QValue", qValue );
                resolvedTasks.Add( task );
            }
        }

        /// <summary>
        /// Ranks random tasks by position: with 3 weighted districts the QValues are 3, 2 and 1, so
        /// earlier districts score higher. Skipped terminal districts still use up their rank.
        /// </summary>
        private void ResolveRandomTasksFromWeightedDistricts(TaskList taskList) {
            Assertion.Assert( districtTargetManager.WeightedDistrictCount > 0 );
            
            for (int i = 0; i < districtTargetManager.WeightedDistrictCount; i++) {
                DistrictViewModel district = districtTargetManager.GetWeightedDistrictAt( i );
                if (rewardModel.IsTerminal( Candidate, district ))
                    continue;
                resolvedTasks.Clear();
                ITask task = GenerateRandomTask( Candidate, district );
                // The cast makes the parameter a boxed float, which QValueConsideration needs when
                // it unboxes it.
                task.AddParameter( "QValue", (float) districtTargetManager.WeightedDistrictCount - i );
                resolvedTasks.Add( task );
                AddResolvedTasksToTaskList( taskList );
            }
        }

        /// <summary>
        /// Last resort: one random task per district known to the target manager, weighted or not,
        /// each with QValue 1.
        /// </summary>
        private void ResolveRandomTasks(TaskList taskList) {
            for (int i = 0; i < districtTargetManager.DistrictCount; i++) {
                DistrictViewModel district = districtTargetManager.GetDistrictAt( i );
                resolvedTasks.Clear();
                ITask task = GenerateRandomTask( Candidate, district );
                task.AddParameter( "QValue", 1f );
                resolvedTasks.Add( task );
                AddResolvedTasksToTaskList( taskList );
            }
        }

        /// <summary>
        /// Each resolved task is added once plus three clones, so one task becomes four list
        /// entries; a null task fails the assertion.
        /// </summary>
        private void AddResolvedTasksToTaskList(TaskList taskList) {
            for (int i = 0; i < resolvedTasks.Count; i++) {
                ITask task = resolvedTasks[i];
                Assertion.AssertNotNull( task );

                taskList.Add( task );
                taskList.Add( Clone( task ) );
                taskList.Add( Clone( task ) );
                taskList.Add( Clone( task ) );
            }
        }

        /// <summary>
        /// Requests a fresh task with the same id and copies the source's parameters and state into
        /// it, so the clone is a separate object.
        /// </summary>
        private ITask Clone(ITask source) {
            ITask copy = Request( source.Id );
            source.CopyTo( copy );
            return copy;
        }

        /// <summary>
        /// Maps each network action to its generator and scores the task as 100 / Distance +
        /// network value / 100; with Distance 1 and a value of 50 that is 100 + 0.5 = 100.5.
        /// Actions with no generator, a null task or a non-positive Distance are dropped. If
        /// nothing remains, one random task is used instead.
        /// </summary>
        private void ResolveTasks(CandidateViewModel candidate, DistrictViewModel district) {
            QState state = QStateResolver.ResolveState( candidate, district );
            PopulateBestActions( state );
            if (bestActionList.Count == 0) {
                resolvedTasks.Add( GenerateRandomTask( candidate, district ) );
                return;
            }

            for (int i = 0; i < bestActionList.Count; i++) {
                string action = bestActionList[i].Action;
                TaskGenerator generator = generatorMap.Get( action );
                if (generator == null)
                    continue;

                ITask task = generator( candidate, district );

                if (task != null && bestActionList[i].Distance > 0) {
                    float distanceQValue = 100 / bestActionList[i].Distance;
                    float qValue = (bestActionList[i].QValue) / 100f;
                    task.AddParameter( "QValue", distanceQValue + qValue );
                    resolvedTasks.Add( task );
                }
            }

            if (resolvedTasks.Count == 0) // Sometimes an action can't be resolved
                resolvedTasks.Add( GenerateRandomTask( candidate, district ) );
        }

        /// <summary>
        /// Looks up a state's row id by its text id, doubling single quotes so the text stays
        /// inside the SQL literal; null text is searched as the empty string, and no matching row
        /// returns -1. The id column is read as a string and parsed.
        /// </summary>
        private int GetStateId(Velnotra.Connection conn, string stateAsText) {
            string query = string.Format( "SELECT id FROM qstate WHERE text_id='{0}'",
                (stateAsText ?? string.Empty).Replace( "'", "''" ) );
            using (Velnotra.QueryReader reader = conn.ExecuteQuery( query )) {
                if (reader.Read()) {
                    return int.Parse( reader.GetString( 0 ) );
                }
            }

            return -1; // not found
        }

        /// <summary>
        /// On first call, loads the network stored under the reward model's name and keeps a copy
        /// of it. It then runs the state through the network and records one entry per task index
        /// that resolves to an action, reading the output neuron at that same index.
        /// </summary>
        private void PopulateBestActions(QState state) {
            if (neuralNetwork == null) {
                IQueryRequest request = QuerySystem.Start( "GetActionsQNetwork" );
                request.AddParameter( "Name", rewardModel.Name );
                NeuralNetwork loadedNetwork = QuerySystem.Complete<NeuralNetwork>( request );
                neuralNetwork = NeuralNetwork.Copy( loadedNetwork );
            }

            bestActionList.Clear();
            actionValueList.Clear();
            QNetworkTrainer.SetToInput( state, input );
            neuralNetwork.Forward( input );
            // Output neuron i must correspond to TaskIds.ResolveAction(i); indexes with no action
            // are skipped but still own their neuron.
            for (int i = 0; i < TaskIds.ALL_TASK_IDS.Length; i++) {
                string action = TaskIds.ResolveAction( i );
                if (string.IsNullOrEmpty( action ))
                    continue;

                QActionEntry entry = new QActionEntry( action,
                    neuralNetwork.LastOutputLayer.GetNeuronAt( i ).ForwardUnit.Value, 1 );
                actionValueList.Add( entry );
            }

            for (int i = 0; i < actionValueList.Count; i++)
                bestActionList.Add( actionValueList[i] );

            // Requires at least as many action entries as the candidate has staff.
            Assertion.Assert( bestActionList.Count >= Candidate.StaffList.Count );
        }

        /// <summary>
        /// Orders entries by QValue from highest to lowest; equal values compare as tied.
        /// </summary>
        private static int DescendingComparison(QActionEntry a, QActionEntry b) {
            if (a.QValue > b.QValue)
                return -1;
            else if (a.QValue < b.QValue)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Spins the roulette until a generator returns a task; a null result, such as no target
        /// staff, no spare command points or no unchecked opponent scandal, just triggers another
        /// spin.
        /// </summary>
        private ITask GenerateRandomTask(CandidateViewModel candidate, DistrictViewModel district) {
            ITask task = null;
            while (task == null) {
                TaskGenerator generator = roulette.SelectRandom();
                task = generator( candidate, district );
            }

            return task;
        }

        private ITask GenerateRaiseFunds(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "RaiseFunds" );
        }

        /// <summary>
        /// Same district-only task as RaiseFunds but under its own id; the poor path uses
        /// RaiseFunds, the non-poor path uses this one.
        /// </summary>
        private ITask GenerateDefaultRaiseFunds(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "DefaultRaiseFunds" );
        }

        private ITask GenerateRally(CandidateViewModel candidate, DistrictViewModel district) {
            // Rally and Campaign also carry the concern chosen by ResolveConcern.
            return GenerateWithConcern( candidate, district, "Rally" );
        }

        private ITask GenerateCampaign(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateWithConcern( candidate, district, "Campaign" );
        }

        private ITask GenerateBribe(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "Bribe" );
        }

        private ITask GenerateBlockade(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "Blockade" );
        }

        private ITask GenerateFabricate(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "Fabricate" );
        }

        private ITask GenerateSettle(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "Settle" );
        }

        /// <summary>
        /// Returns null when the opponent's scandal in this district has no unchecked entries.
        /// </summary>
        private ITask GenerateReport(CandidateViewModel candidate, DistrictViewModel district) {
            ScandalViewModel scandal = district.FindScandal( candidate.Opponent.Identifier );
            if (scandal.UncheckedCount <= 0)
                return null;

            return GenerateStandard( district, "Report" );
        }

        /// <summary>
        /// Uses an Activist if the candidate has one, otherwise the candidate's own staff, to get
        /// the logistics cost. Command points beyond that cost become the Logistics parameter,
        /// capped at 4: 7 points with cost 5 give 2, 10 give 4, 4 give null. Zero spare still
        /// yields a task with Logistics 0.
        /// </summary>
        private ITask GeneratePeoplePower(CandidateViewModel candidate, DistrictViewModel district) {
            StaffViewModel agent = candidate.GetStaffWithType( StaffType.Activist ) ?? candidate.GetCandidateStaff();
            int logisticsRequired = PeoplePowerController.ResolvePeoplePowerLogistics( agent );
            int extraCP = agent.ParentCandidate.CommandPoints - logisticsRequired;
            if (extraCP < 0)
                return null;

            int peoplePowerQuantity = Mathf.Min( 4, extraCP );
            ITask task = GenerateStandard( district, "PeoplePower" );
            task.AddParameter( "Logistics", peoplePowerQuantity );
            return task;
        }

        private ITask GenerateInvestigate(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "Investigate" );
        }

        private ITask GenerateThreaten(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateWithTargetStaff( candidate, district, "Threaten" );
        }

        private ITask GenerateExpel(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateWithTargetStaff( candidate, district, "Expel" );
        }

        private ITask GenerateInspire(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateStandard( district, "Inspire" );
        }
        
        /// <summary>
        /// Returns null when no opponent staff stands in the district; otherwise the task carries
        /// that staff as its target.
        /// </summary>
        private ITask GenerateWithTargetStaff(CandidateViewModel candidate, DistrictViewModel district,
            string taskId) {
            ITask task = GenerateStandard( district, taskId );
            StaffViewModel target = FindTarget( candidate, district );
            if (target == null)
                return null;

            task.AddParameter( "TargetStaff", target );
            return task;
        }

        /// <summary>
        /// Scans the opponent's staff in this district and returns the first one able to Fabricate
        /// or Blockade. Failing that, it returns the last opponent staff seen there, or null if
        /// there are none.
        /// </summary>
        private static StaffViewModel FindTarget(CandidateViewModel candidate, DistrictViewModel district) {
            CandidateViewModel opponent = candidate.Opponent;
            StaffViewModel result = null;
            for (int i = 0; i < opponent.StaffList.Count; i++) {
                StaffViewModel staff = opponent.StaffList[i];

                if (!staff.CurrentDistrict.Equals( district.Identifier ))
                    continue;

                if (IsStaffCapableOf( staff, StaffType.Agent, "Fabricate" ) ||
                    IsStaffCapableOf( staff, StaffType.Security, "Blockade" ))
                    return staff;
                else
                    result = staff;
            }
            return result;
        }

        /// <summary>
        /// Matches on staff type, except that candidate-type staff qualify through their
        /// candidate's unique action; any other type returns false.
        /// </summary>
        private static bool IsStaffCapableOf(StaffViewModel staff, StaffType staffType, string taskId) {
            if (staff.Type == staffType)
                return true;
            else if (staff.Type == StaffType.Candidate)
                return staff.ParentCandidate.UniqueAction.Equals( taskId );
            return false;
        }

        /// <summary>
        /// Requests a task for the id, initialises it with that id and attaches the district; the
        /// cast means Request must return the concrete Task type.
        /// </summary>
        private ITask GenerateStandard(DistrictViewModel district, string taskId) {
            Task task = (Task) Request( taskId );
            task.Init( taskId );
            task.AddParameter( "District", district );
            return task;
        }

        private ITask GenerateWithConcern(CandidateViewModel candidate, DistrictViewModel district, string taskId) {
            Task task = (Task) Request( taskId );
            task.Init( taskId );
            task.AddParameter( "District", district );
            task.AddParameter( "ConcernName", ResolveConcern( candidate, district ) );
            return task;
        }

        /// <summary>
        /// Prefers the candidate's best concern in the district and falls back to the district's
        /// highest-valued concern when there is none.
        /// </summary>
        private static string ResolveConcern(CandidateViewModel candidate, DistrictViewModel district) {
            ConcernViewModel bestConcern = CoreUtils.GetBestConcern( district, candidate );
            if (bestConcern != null)
                return bestConcern.Name;

            return CoreUtils.GetConcernWithHigherValue( district ).Name;
        }

        private ITask GenerateGiftFundPatron(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateWithPatron( district, "GiftFundPatron", PatronType.Funds );
        }

        private ITask GenerateGiftInfluencePatron(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateWithPatron( district, "GiftInfluencePatron", PatronType.Influence );
        }

        private ITask GenerateGiftPopularityPatron(CandidateViewModel candidate, DistrictViewModel district) {
            return GenerateWithPatron( district, "GiftPopularityPatron", PatronType.Popularity );
        }

        /// <summary>
        /// Like GenerateStandard, but also attaches which patron the gift is for.
        /// </summary>
        private ITask GenerateWithPatron(DistrictViewModel district, string taskId, PatronType patronType) {
            Task task = (Task) Request( taskId );
            task.Init( taskId );
            task.AddParameter( "District", district );
            task.AddParameter( "PatronType", patronType );
            return task;
        }
    }
}
