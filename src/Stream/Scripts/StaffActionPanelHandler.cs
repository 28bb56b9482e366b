/*
 * Opens the staff action panel on its configured signal and fills its view for the staff token
 * that raised it. The view is cleared, given the staff, then given the district found by querying
 * the district island view for the staff's current district. When a tutorial signal name is set,
 * that signal is dispatched with cleared parameters after the view is filled.
 */
using UnityEngine;

using Common.Fsm;
using Common.Fsm.Action;

using Common.Query;
using Common.Signal;

namespace Game {
    public class StaffActionPanelHandler : GuiPanelHandler {

        [SerializeField]
        private string openSignal;

        [SerializeField]
        private string closeSignal;

        [SerializeField]
        private string cancelSignal;

        [SerializeField]
        private StaffActionViewBase staffActionView;

        [SerializeField]
        private string tutorialSignal;
        
        public override void Awake() {
            base.Awake();

            Assertion.AssertNotEmpty(openSignal);
            Assertion.AssertNotEmpty(closeSignal);
            Assertion.AssertNotEmpty(cancelSignal);
            
            Assertion.AssertNotNull(staffActionView);

            SetOpenSignal(GameSignals.GetSignal(openSignal));
            SetCloseSignal(GameSignals.GetSignal(closeSignal));
        }

        public override void Open(ISignalParameters parameters) {
            base.Open(parameters);

            // Clearing comes first, so the view is reset before the new staff and district are
            // set.
            staffActionView.ExecuteClear();

            // Open expects the signal parameters to carry the requesting token under this key.
            StaffTokenView staff = (StaffTokenView)parameters.GetParameter("StaffTokenViewRequester");
        
            staffActionView._Staff = staff;
            staffActionView.ExecuteSetStaff(staff.Staff);

            IQueryRequest request = QuerySystem.Start("GetDistrictIslandView");
            request.AddParameter("DistrictId", staff.CurrentDistrict);
            var districtIsland = QuerySystem.Complete<DistrictIslandView>(request);
        
            staffActionView.ExecuteSetDistrict(districtIsland.District);

            // The tutorial signal is optional, and an empty name ends Open here.
            if (string.IsNullOrEmpty(tutorialSignal)) {
                Debug.Log("No tutorial available.");
                return;
            }

            Signal tutorial = GameSignals.GetSignal(tutorialSignal);
            tutorial.ClearParameters();
            tutorial.Dispatch();
        }
        
    }

}
