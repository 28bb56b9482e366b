/*
 * Runs the confirm dialog for spending a staff member's command price. A request stores the staff
 * token, fills the avatar and both labels, then opens the panel. Confirm checks the parent
 * candidate's points. If they are too few it shows a modal message; otherwise it applies the spend
 * through the view and opens the actions panel one frame later. Decline and cancel both just close
 * the panel. selectedStaff is shared between these callbacks, so confirm relies on an earlier
 * request.
 */
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	public class UseCommandPointsHandler : MonoBehaviour
	{
		[SerializeField]
		private UseCommandPointsView useView;

		[SerializeField]
		private CandidateAvatarDisplay avatarDisplay;

		[SerializeField]
		private Text staffNameLabel;

		[SerializeField]
		private Text commandPointsUseLabel;

		/// <summary>
		/// Set by each request and read on confirm and when the actions panel opens. It is never
		/// cleared.
		/// </summary>
		private StaffTokenView selectedStaff;
		private DistrictViewModel currentDistrict;
		private const string NOT_ENOUGH_CP_TITLE = "USE COMMAND POINTS";
		private const string NOT_ENOUGH_CP_MESSAGE = "Not enough Command Points!";

		private void Awake()
		{
			Assertion.AssertNotNull(useView);
			Assertion.AssertNotNull(avatarDisplay);
			Assertion.AssertNotNull(staffNameLabel);
			Assertion.AssertNotNull(commandPointsUseLabel);

			GameSignals.REQUEST_USE_COMMAND_POINTS.AddListener(OnRequestUseCommandPoints);
			GameSignals.CONFIRM_USE_COMMAND_POINTS.AddListener(ConfirmUseCommandPoints);
			GameSignals.DECLINE_USE_COMMAND_POINTS.AddListener(OnDecline);
			GameSignals.CANCEL_USE_COMMAND_POINTS.AddListener(OnCancel);
		}

		private void OnDestroy()
		{
			GameSignals.REQUEST_USE_COMMAND_POINTS.RemoveListener(OnRequestUseCommandPoints);
			GameSignals.CONFIRM_USE_COMMAND_POINTS.RemoveListener(ConfirmUseCommandPoints);
			GameSignals.DECLINE_USE_COMMAND_POINTS.RemoveListener(OnDecline);
			GameSignals.CANCEL_USE_COMMAND_POINTS.RemoveListener(OnCancel);
		}

		private void OnRequestUseCommandPoints(ISignalParameters parameters)
		{
			// The requester parameter is cast straight to StaffTokenView, so requests must pass
			// one under that name.
			selectedStaff = (StaffTokenView) parameters.GetParameter("StaffTokenViewRequester");

			avatarDisplay.UpdateDisplay(selectedStaff.Staff.ParentCandidate,
				selectedStaff.Staff.CharacterAvatar);
			// Both labels show the same CommandPrice. The first also names the staff member, and
			// both embed the small command-points quad tag.
			staffNameLabel.text = string.Format("Use {0} <a name=\"CommandPoints\"><quad class=\"commandpoints_small\"></a> to send\n orders to {1}?",
				selectedStaff.Staff.CommandPrice, selectedStaff.Staff.Name);
			commandPointsUseLabel.text =
				string.Format("Use {0} <a name=\"CommandPoints\"><quad class=\"commandpoints_small\"></a>?",
					selectedStaff.Staff.CommandPrice);
			GameSignals.OPEN_USE_COMMAND_POINTS_PANEL.Dispatch();
		}

		private void ConfirmUseCommandPoints(ISignalParameters parameters)
		{
			// Points equal to the price are enough. For example, 3 points against a price of 3
			// passes, while 2 against 3 closes the panel and shows the modal.
			if (selectedStaff.Staff.ParentCandidate.CommandPoints < selectedStaff.Staff.CommandPrice)
			{
				GameSignals.CLOSE_USE_COMMAND_POINTS_PANEL.Dispatch();
				var args = GameSignals.SHOW_MODAL_MESSAGE;
				args.AddParameter("Title", NOT_ENOUGH_CP_TITLE);
				args.AddParameter("Message", NOT_ENOUGH_CP_MESSAGE);
				args.Dispatch();
				return;
			}
			
			// The staff is set on the view before the spend is executed, because the execute step
			// comes second.
			useView.ExecuteSetStaff(selectedStaff.Staff);
			useView.ExecuteDoUseCommandPoints();

			// The actions panel is opened through a coroutine, so it starts on a later frame than
			// the spend.
			StartCoroutine(OpenActionsPanel());
		}

		private System.Collections.IEnumerator OpenActionsPanel()
		{
			yield return null;

			Signal signal = GameSignals.OPEN_ACTIONS_PANEL;
			signal.ClearParameters();
			// The same token that made the request is passed on as the requester of the actions
			// panel.
			signal.AddParameter("StaffTokenViewRequester", selectedStaff);
			signal.Dispatch();
		}

		private void OnDecline(ISignalParameters parameters)
		{
			GameSignals.CLOSE_USE_COMMAND_POINTS_PANEL.Dispatch();
		}

		private void OnCancel(ISignalParameters parameters)
		{
			// Cancel behaves exactly like decline: it only closes the panel and leaves
			// selectedStaff set.
			GameSignals.CLOSE_USE_COMMAND_POINTS_PANEL.Dispatch();
		}
	}
}
