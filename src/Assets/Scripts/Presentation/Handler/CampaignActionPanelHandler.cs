/*
 * Runs the rally action panel, which opens and closes on the rally panel signals. Open reads the
 * StaffTokenViewRequester parameter and queries the district island view for that staff's current
 * district. It then resets CampaignView with that district, the staff and the requester. Each
 * concern display shows the district concern at the same index along with the matching toggle's
 * state, and the configured tutorial signal is dispatched last.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Signal;
using Common.Query;

namespace Game
{
	public class CampaignActionPanelHandler : GuiPanelHandler
	{
		[SerializeField]
		private ConcernDisplay[] concernDisplays;

		[SerializeField]
		private Toggle[] concernToggles;

		[SerializeField]
		private CampaignView campaignView;

		/// <summary>
		/// Both fields hold the values from the most recent Open.
		/// </summary>
		private StaffTokenView currentStaffRequester;
		private DistrictIslandView currentDistrict;

		[SerializeField]
		private string tutorialSignal = "Tutorial.Rally";

		public override void Awake ()
		{
			base.Awake ();

			Assertion.Assert (concernDisplays.Length > 0);
			Assertion.Assert (concernToggles.Length > 0);
			Assertion.AssertNotNull (campaignView);
			Assertion.AssertNotEmpty (tutorialSignal);

			SetOpenSignal(GameSignals.OPEN_RALLY_ACTION_PANEL);
			SetCloseSignal(GameSignals.CLOSE_RALLY_ACTION_PANEL);
		}

		public override void Open (ISignalParameters parameters)
		{
			base.Open (parameters);

			// Copy requester
			currentStaffRequester = (StaffTokenView)parameters.GetParameter ("StaffTokenViewRequester");

			// From district island get rallying district
			var query = QuerySystem.Start ("GetDistrictIslandView");
			query.AddParameter ("DistrictId", currentStaffRequester.CurrentDistrict);
			currentDistrict = QuerySystem.Complete<DistrictIslandView> (query);

			// Cleared before the new district and staff are set.
			campaignView.ExecuteClear ();
			campaignView.ExecuteSetDistrict (currentDistrict.District);
			campaignView.ExecuteSetStaff (currentStaffRequester.Staff);
			campaignView.SetStaffRequester (currentStaffRequester);

			// Update the concerns we have
			var candidate = currentStaffRequester.Staff.ParentCandidate;
			var district = currentDistrict.District;
			// The loop is bounded by concernDisplays, while concernToggles and district.Concerns
			// are read at the same index, so both need at least as many items.
			for (var i = 0; i < concernDisplays.Length; ++i)
			{
				var concern = district.Concerns [i];
				concernDisplays [i].UpdateDisplay (concern, concernToggles [i].isOn);
			}

			// Signal tutorial
			var tutorial = GameSignals.GetSignal (tutorialSignal);
			// The tutorial signal object is shared, so stale parameters are dropped before
			// dispatch.
			tutorial.ClearParameters ();
			tutorial.Dispatch ();
		}
	}
}
