/*
 * Generates tasks with a configurable id for every district view that the GetAllDistrictViews
 * query returns, not only reachable ones. It adds one task per staff member for each district and
 * does not check blockades.
 */
using UnityEngine;
using Common.Query;

namespace Game
{
    public class RaiseFundsGenerator : DistrictActionGenerator
    {
        private readonly string taskId;

        public RaiseFundsGenerator(CandidateViewModel candidate, string taskId)
            : base(candidate)
        {
            this.taskId = taskId;
        }

        public override void Generate(TaskList taskList)
        {
            DistrictIslandView[] typedArray = QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");

            for (int i = 0; i < typedArray.Length; ++i)
            {
                GenerateTasks(taskList, typedArray[i].District);
            }
        }

        /// <summary>
        /// Only the staff count matters here: three staff members give three tasks that carry the
        /// same district.
        /// </summary>
        private void GenerateTasks(TaskList taskList, DistrictViewModel district)
        {
            for (int i = 0; i < Candidate.StaffList.Count; ++i)
            {
                Task task = Request(taskId);
                task.AddParameter("District", district);
                taskList.Add(task);
            }
        }
    }
}
