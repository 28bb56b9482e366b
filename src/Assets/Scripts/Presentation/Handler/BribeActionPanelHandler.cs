/*
 * Runs the bribe action panel, which opens and closes on the bribe panel signals. Open reads the
 * StaffTokenViewRequester parameter, queries the district island view for that staff's current
 * district, and passes its district to BribeView. It then fires the configured tutorial signal. A
 * normal Close returns to the actions panel, while the execute signal closes without that return.
 */
using UnityEngine;
using Common.Signal;
using Common.Query;

namespace Game
{
	public class BribeActionPanelHandler : GuiPanelHandler
	{
		[SerializeField]
		private BribeView bribeView;

		[SerializeField]
		private string tutorialSignal = "Tutorial.Bribe";

		public override void Awake ()
		{
			base.Awake ();

			Assertion.AssertNotNull (bribeView);
			Assertion.AssertNotEmpty (tutorialSignal);

			SetOpenSignal(GameSignals.OPEN_BRIBE_ACTION_PANEL);
			SetCloseSignal(GameSignals.CLOSE_BRIBE_ACTION_PANEL);

			AddSignalListener(GameSignals.CLOSE_BRIBE_ACTION_PANEL_ON_EXECUTE, CloseAfterExecute);
		}

		public override void Close ()
		{
			base.Close ();

			// Return to actions panel
			GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch ();
		}

		public override void Open (ISignalParameters parameters)
		{
			base.Open (parameters);

			// Clears the view first so nothing from an earlier opening remains.
			bribeView.ExecuteClear ();

			// Copy requester
			var requester = (StaffTokenView)parameters.GetParameter ("StaffTokenViewRequester");

			// Setup basic values for view
			bribeView.SetStaffRequester (requester);
			var query = QuerySystem.Start ("GetDistrictIslandView");
			query.AddParameter ("DistrictId", requester.CurrentDistrict);
			var district = QuerySystem.Complete<DistrictIslandView> (query);
			bribeView.ExecuteSetDistrict (district.District);

			// Signal tutorial
			var tutorial = GameSignals.GetSignal (tutorialSignal);
			tutorial.ClearParameters ();
			tutorial.Dispatch ();
		}

		/// <summary>
		/// Calls base.Close directly, which skips this class's Close override and so does not
		/// reopen the actions panel.
		/// </summary>
		private void CloseAfterExecute (ISignalParameters parameters)
		{
			base.Close ();
		}
	}
}
