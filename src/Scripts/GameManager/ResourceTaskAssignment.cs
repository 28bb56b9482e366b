/*
 * Chooses one task per actor by scoring every actor–task pairing and assigning greedily from best
 * to worst. AssignBestTasks clears the actors' tasks, lets each registered generator fill the
 * shared task list, builds a PossibleAssignment for each pair the actor can perform, and has the
 * scoring system set its rank, bonus and multiplier. Pairings with a positive final multiplier are
 * sorted by rank, then by weight, and assigned in that order while both the task and the actor are
 * still free. PossibleAssignment objects come from a pool and go back to it at the start of the
 * next run.
 */
using System.Collections.Generic;
using Common;
using Common.Logger;
using Common.Utils;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Game
{
    /// <summary>
    /// A pairing of one task with one actor, holding the utility values the scoring system gives
    /// it; instances are pooled and refilled through Init.
    /// </summary>
    public class PossibleAssignment
    {
        private ITask task;
        private TaskActor actor;
        private int maxRank;
        private float totalBonus;
        private float finalMultiplier;
        private string reason;

        public PossibleAssignment()
        {
        }

        /// <summary>
        /// Resets rank, bonus and multiplier to zero so a pooled instance carries no scores over
        /// from its last use; Reason is not reset here.
        /// </summary>
        public void Init(ITask task, TaskActor actor)
        {
            this.task = task;
            this.actor = actor;

            SetUtilityValues(0, 0.0f, 0.0f);
        }

        public ITask Task
        {
            get { return task; }
        }

        public TaskActor Actor
        {
            get { return actor; }
        }

        public void SetUtilityValues(int rank, float bonus, float multiplier)
        {
            maxRank = rank;
            totalBonus = bonus;
            finalMultiplier = multiplier;
        }

        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        /// <summary>
        /// Succeeds only while the task is unassigned and the actor has no task, so each task and
        /// each actor are taken at most once per run.
        /// </summary>
        public bool Assign()
        {
            if (!task.IsAssigned && actor.Task == null)
            {
                actor.Assign(task);
                task.MarkAsAssigned();
                return true;
            }

            return false;
        }

        public int MaxRank
        {
            get { return maxRank; }
        }

        /// <summary>
        /// Weight is bonus times multiplier: a bonus of 6 and a multiplier of 0.5 give 3, and a
        /// bonus of zero always weighs 0.
        /// </summary>
        public float Weight
        {
            get { return totalBonus * finalMultiplier; }
        }

        public float TotalBonus
        {
            get { return totalBonus; }
        }

        public float FinalMultiplier
        {
            get { return finalMultiplier; }
        }
    }

    public class ResourceTaskAssignment
    {
        private readonly SimpleList<ITaskGenerator> generatorList;
        private readonly TaskScoringSystem scoringSystem;
        /// <summary>
        /// Every instance handed out by the pool stays in possibleAssignmentList or
        /// recycledAssignments until the next GeneratePossibleAssignments returns it.
        /// </summary>
        private readonly Pool<PossibleAssignment> possibleAssignmentPool;
        private readonly List<PossibleAssignment> possibleAssignmentList;
        /// <summary>
        /// Holds pairings with a final multiplier of zero or below, kept so they can be logged when
        /// no viable pairing exists.
        /// </summary>
        private readonly List<PossibleAssignment> recycledAssignments;
        private readonly TaskList taskList;
        private readonly List<TaskActor> actorList = new List<TaskActor>();
        /// <summary>
        /// Lists actors in the order they received a task during the last AssignBestTasks, exposed
        /// through SortedActorCount and GetSortedActorAt.
        /// </summary>
        private SimpleList<TaskActor> sortedActorList = new SimpleList<TaskActor>();

        public ResourceTaskAssignment()
        {
            this.generatorList = new SimpleList<ITaskGenerator>();
            this.scoringSystem = new TaskScoringSystem();
            this.possibleAssignmentPool = new Pool<PossibleAssignment>();
            this.possibleAssignmentList = new List<PossibleAssignment>();
            this.recycledAssignments = new List<PossibleAssignment>();
            this.taskList = new TaskList();
        }

        public void AddTaskActor(TaskActor actor)
        {
            this.actorList.Add(actor);
        }

        public void ClearTaskGenerators()
        {
            this.generatorList.Clear();
        }

        /// <summary>
        /// Registering the same generator twice fails the assertion, because each generator adds
        /// its tasks on every run.
        /// </summary>
        public void AddTaskGenerator(ITaskGenerator generator)
        {
            Assertion.Assert(!this.generatorList.Contains(generator));
            this.generatorList.Add(generator);
        }

        public void ClearScorers()
        {
            scoringSystem.Clear();
        }

        public TaskScorer AddScorer(string taskId)
        {
            return scoringSystem.Add(taskId);
        }

        public int SortedActorCount
        {
            get { return sortedActorList.Count; }
        }

        public TaskActor GetSortedActorAt(int index)
        {
            return sortedActorList[index];
        }

        /// <summary>
        /// Runs one full selection. Actor tasks are cleared first so that Assign sees every actor
        /// as free; the generators then refill the cleared task list in registration order, and the
        /// run asserts that at least one task was produced.
        /// </summary>
        public void AssignBestTasks()
        {
            this.taskList.Clear();

            for (int i = 0; i < this.actorList.Count; ++i)
            {
                TaskActor actor = this.actorList[i];
                actor.ClearTask();
            }

            for (int i = 0; i < this.generatorList.Count; ++i)
            {
                ITaskGenerator generator = this.generatorList[i];
                generator.Generate(this.taskList);
            }

            Assertion.Assert(this.taskList.Count > 0);
            PrintTaskList();

            GeneratePossibleAssignments();

            // When nothing is viable, the rejected pairings are logged with their reasons, and the
            // loop below assigns nothing.
            if (possibleAssignmentList.Count == 0)
            {
                PrintRecycledAssignments();
            }

            // Sort descending.
            possibleAssignmentList.Sort(CompareDescending);

            PrintPossibleAssignments();

            sortedActorList.Clear();

            // Walks the pairings from best to worst and skips any whose task or actor is already
            // taken, so each actor gets the best remaining task it can perform.
            for (int i = 0; i < this.possibleAssignmentList.Count; ++i)
            {
                PossibleAssignment possibleAssignment = this.possibleAssignmentList[i];

                if (possibleAssignment.Assign())
                {
                    this.sortedActorList.Add(possibleAssignment.Actor);
                }

                // Stops once every actor has a task; with three actors, the loop ends at the third
                // successful Assign even if pairings remain.
                if (this.sortedActorList.Count >= this.actorList.Count)
                {
                    break;
                }
            }
        }

        private void PrintTaskList()
        {
            QuickLogger.Log("Tasklist ---------------------------------------------------------------------------------------------------------------------------");

            for (int i = 0; i < taskList.Count; ++i)
            {
                ITask task = taskList.GetAt(i);
                DistrictViewModel district = null;

                if (task.HasParameter("District"))
                    district = task.GetParameter("District") as DistrictViewModel;
                QuickLogger.Log(string.Format("{0} at {1}", task.Id, district.Identifier));
            }

        }

        private void PrintPossibleAssignments()
        {
            QuickLogger.Log("Possible Assignments ---------------------------------------------------------------------------------------------------------------");

            for (int j = 0; j < this.possibleAssignmentList.Count; ++j)
            {
                PossibleAssignment possibleAssignment = this.possibleAssignmentList[j];
                PrintAssignment(possibleAssignment, "Assigned");
            }
        }

        private void PrintRecycledAssignments()
        {
            QuickLogger.Log("Recycled Assignments ---------------------------------------------------------------------------------------------------------------");

            for (int j = 0; j < recycledAssignments.Count; ++j)
            {
                PossibleAssignment possibleAssignment = this.recycledAssignments[j];
                PrintAssignment(possibleAssignment, "Recycled");
            }
        }

        /// <summary>
        /// Logs the task id, staff type, district and concern, then rank, bonus and multiplier in
        /// parentheses, followed by the quoted reason.
        /// </summary>
        private static void PrintAssignment(PossibleAssignment assignment, string prefix = "")
        {
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            string concernName = (string)assignment.Task.GetParameter("ConcernName");
            string s = string.Format(prefix + ": Assignment {0}.{1}.{2}.{3}-({4}, {5}, {6})-\"{7}\"",
                                      assignment.Task.Id, assignment.Actor.Staff.Type, district.Identifier,
                                      concernName, assignment.MaxRank, assignment.TotalBonus,
                                      assignment.FinalMultiplier, assignment.Reason);
            QuickLogger.Log(s);
        }

        private void PrintTasks()
        {
            for (int i = 0; i < this.taskList.Count; ++i)
            {
                ITask task = this.taskList.GetAt(i);
                Debug.Log(GenerateTaskString(task));
            }
        }

        /// <summary>
        /// Returns a placeholder for a null task; otherwise it returns the task id and the district
        /// name.
        /// </summary>
        private static string GenerateTaskString(ITask task)
        {
            if (task == null)
            {
                return "(no task)";
            }
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            return string.Format("Task: {0}.{1}", task.Id, district.Name);
        }

        private void PrintActorTasks()
        {
            for (int i = 0; i < this.actorList.Count; ++i)
            {
                TaskActor actor = this.actorList[i];

                Debug.LogFormat("Actor: {0}.{1} was assigned " + GenerateTaskString(actor.Task),
                                  actor.Staff.Name, actor.Staff.Type);
            }
        }

        private bool AllActorsHaveTask()
        {
            for (int i = 0; i < this.actorList.Count; ++i)
            {
                if (this.actorList[i].Task == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Orders by MaxRank and uses Weight only to break ties, both descending: rank 2 with
        /// weight 1 comes before rank 1 with weight 10. List.Sort is not stable, so pairings that
        /// compare as 0 keep no fixed order.
        /// </summary>
        private int CompareDescending(PossibleAssignment a, PossibleAssignment b)
        {
            if (a.MaxRank > b.MaxRank)
            {
                return -1;
            }
            else if (a.MaxRank < b.MaxRank)
            {
                return 1;
            }

            if (a.Weight > b.Weight)
            {
                return -1;
            }
            else if (a.Weight < b.Weight)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Returns every pooled instance from the previous run before building new ones; two actors
        /// and five tasks give at most ten pairings.
        /// </summary>
        private void GeneratePossibleAssignments()
        {
            RecycleAssignmentList(possibleAssignmentList);
            RecycleAssignmentList(recycledAssignments);

            for (int i = 0; i < this.actorList.Count; ++i)
            {
                TaskActor actor = this.actorList[i];

                for (int j = 0; j < this.taskList.Count; ++j)
                {
                    ITask task = this.taskList.GetAt(j);

                    if (!actor.CanPerform(task))
                    {
                        continue;
                    }

                    PossibleAssignment assignment = possibleAssignmentPool.Request();
                    assignment.Init(task, actor);
                    scoringSystem.AssignUtilityValues(assignment);

                    // Only a positive final multiplier makes a pairing viable; zero or negative
                    // ones go to the recycled list for logging.
                    if (assignment.FinalMultiplier > 0.0f)
                    {
                        possibleAssignmentList.Add(assignment);
                    }
                    else
                    {
                        recycledAssignments.Add(assignment);
                    }
                }
            }
        }

        /// <summary>
        /// Hands each entry back to the pool and then empties the list, so no instance sits in a
        /// list and in the pool at once.
        /// </summary>
        private void RecycleAssignmentList(List<PossibleAssignment> list)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                possibleAssignmentPool.Recycle(list[i]);
            }

            list.Clear();
        }

        /// <summary>
        /// Counts only the viable pairings from the last run, not the recycled ones.
        /// </summary>
        public int PossibleAssignmentCount
        {
            get
            {
                return possibleAssignmentList.Count;
            }
        }
    }
}
