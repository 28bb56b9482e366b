/*
 * Panel that opens the sortie action view for a staff token. Awake binds the panel to the open and
 * close campaign action panel signals. On open, it clears the sortie view, then sets the
 * requesting token and the district of that token's current district. Last, it dispatches the
 * tutorial signal with no parameters.
 */
using UnityEngine;
using Common;
using Common.Query;
using Common.Signal;

namespace Game
{
    public class SortieActionPanelHandler : GuiPanelHandler
    {
        [SerializeField]
        private SortieView sortieView;

        [SerializeField]
        private string tutorialSignal = "Tutorial.Campaign";

        public override void Awake ()
        {
            // The base Awake must run before the open and close signals are set.
            base.Awake();
            Assertion.AssertNotNull(sortieView);
            Assertion.AssertNotEmpty(tutorialSignal);
            SetOpenSignal(GameSignals.OPEN_CAMPAIGN_ACTION_PANEL);
            SetCloseSignal(GameSignals.CLOSE_CAMPAIGN_ACTION_PANEL);
        }

        public override void Open (ISignalParameters parameters)
        {
            base.Open (parameters);
            // Clearing comes first, so nothing from the last sortie stays before the new requester
            // and district are set.
            this.sortieView.ExecuteClear();
            // The open signal must carry a StaffTokenView under "StaffTokenViewRequester", and the
            // cast fails on any other type.
            StaffTokenView requester = (StaffTokenView)parameters.GetParameter("StaffTokenViewRequester");
            this.sortieView.SetStaffRequester(requester);
            IQueryRequest request = QuerySystem.Start("GetDistrictIslandView");
            request.AddParameter("DistrictId", requester.CurrentDistrict);
            DistrictIslandView district = QuerySystem.Complete<DistrictIslandView>(request);
            this.sortieView.ExecuteSetDistrict(district.District);

            Signal signal = GameSignals.GetSignal(tutorialSignal);
            // The shared tutorial signal is cleared, so it is sent without parameters left over
            // from an earlier dispatch.
            signal.ClearParameters();
            signal.Dispatch();
        }
    }
}
