/*
 * Handles the blockade action panel. On open it resets the blockade view and records which staff
 * token asked for it. It then looks up that staff member's current district through the query
 * system, hands the district to the view and fires a configurable tutorial signal. A cancel signal
 * closes the panel and reopens the actions panel.
 */
using UnityEngine;
using Common.Signal;
using Common.Utils;
using Common.Query;

namespace Game
{
    public class BlockadeActionPanelHandler : GuiPanelHandler
    {
        [SerializeField]
        private BlockadeView blockadeView;

        [SerializeField]
        private string tutorialSignal;

        public override void Awake()
        {
            base.Awake();

            Assertion.AssertNotNull(blockadeView);

            SetOpenSignal(GameSignals.OPEN_BLOCKADE_ACTION_PANEL);
            SetCloseSignal(GameSignals.CLOSE_BLOCKADE_ACTION_PANEL);
            AddSignalListener(GameSignals.CANCEL_BLOCKADE_ACTION_PANEL, CancelUsage);
        }

        public override void Open(ISignalParameters parameters)
        {
            base.Open(parameters);

            blockadeView.ExecuteClear();

            // Open expects the signal parameters to carry the requesting StaffTokenView under this
            // key.
            StaffTokenView staffTokenView = (StaffTokenView)parameters.GetParameter("StaffTokenViewRequester");
            blockadeView.SetStaffRequester(staffTokenView);

            IQueryRequest queryRequest = QuerySystem.Start("GetDistrictIslandView");
            queryRequest.AddParameter("DistrictId", staffTokenView.CurrentDistrict);
            DistrictIslandView districtIsland = QuerySystem.Complete<DistrictIslandView>(queryRequest);
            blockadeView.ExecuteSetDistrict(districtIsland.District);

            // Parameters are cleared before dispatch so listeners don't see values left from an
            // earlier dispatch of the same signal.
            Common.Signal.Signal signal = GameSignals.GetSignal(tutorialSignal);
            signal.ClearParameters();
            signal.Dispatch();
        }

        /// <summary>
        /// Closes through the base class, then sends the player back to the general actions panel.
        /// </summary>
        private void CancelUsage(ISignalParameters parameters)
        {
            base.Close();
            GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
        }
    }
}
