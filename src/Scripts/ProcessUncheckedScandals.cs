/*
 * At the start of a candidate's turn, gets every district view through the "GetAllDistrictViews"
 * query. For each district it looks up that candidate's scandal and passes it to the shared
 * ScandalController's ProcessUnchecked, one district after another.
 */
using UnityEngine;

namespace Game
{
    public class ProcessUncheckedScandals : IStartOfTurnProcess
    {
        readonly ScandalController scandalController;

        public ProcessUncheckedScandals(ScandalController scandalController)
        {
            this.scandalController = scandalController;
        }

        public void Execute(CandidateViewModel candidate)
        {
            DistrictIslandView[] DistrictViews = Common.Query.QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");
            for (int i=0; i<DistrictViews.Length; i++)
            {
                DistrictViewModel district = DistrictViews[i].District;
                ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
                scandalController.ProcessUnchecked(scandal);
            }
        }        
    }
}
