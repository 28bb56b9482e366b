/*
 * Shows the candidate's staff portraits during an event and marks a staff member who has been
 * disabled. Awake subscribes to the staff-changed signal, and OnDestroy removes the listener. Init
 * must run before any signal arrives, because both the refresh and the handler read the stored
 * candidate.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Signal;

namespace Game
{
	internal class EventAllStaffDisplay : EventDisplay
	{
		[SerializeField] private StaffPortraitDisplay[] staffDisplays;
		[SerializeField] private Image disabledOverlay;
		private CandidateViewModel candidate;
		[SerializeField] private float animationDuration = 2;

		private void Awake ()
		{
			Assertion.Assert (staffDisplays.Length > 0);
			Assertion.AssertNotNull (disabledOverlay);

			GameSignals.EVENT_STAFF_CHANGED.AddListener (OnStaffChanged);
		}
	
		private void OnDestroy ()
		{
			GameSignals.EVENT_STAFF_CHANGED.RemoveListener (OnStaffChanged);
		}

		public void Init (CandidateViewModel candidate)
		{
			this.candidate = candidate;

			UpdateDisplay ();

			disabledOverlay.gameObject.Deactivate ();
		}

		public override void UpdateDisplay ()
		{
			// Portrait i shows staff i, so there must be at least as many portrait displays as
			// staff in the list.
			for (int i = 0; i < candidate.StaffList.Count; ++i)
			{
				staffDisplays [i].UpdateDisplay (candidate.StaffList [i]);
			}
		}

		private void OnStaffChanged (ISignalParameters parameters)
		{
			var staff = parameters.GetParameter ("StaffViewModel") as StaffViewModel;
			// A staff member is handled only if disabled and belonging to this candidate. There is
			// one overlay, so a later disabled staff member moves it away from the earlier one.
			if (staff.DisableCount > 0 && candidate.StaffList.Contains (staff))
			{
				var display = staffDisplays [GetIndex (staff)];

				// Reparenting and zeroing the local position place the overlay exactly over that
				// portrait.
				disabledOverlay.transform.parent = display.transform;
				disabledOverlay.transform.localPosition = VectorUtils.ZERO;

				disabledOverlay.gameObject.Activate ();
			}
		}

		private int GetIndex (StaffViewModel staff)
		{
			Assertion.AssertNotNull (staff);

			for (int i = 0; i < candidate.StaffList.Count; ++i)
			{
				var other = candidate.StaffList [i];
				if (other == staff)
				{
					return i;
				}
			}

			Assertion.Assert (false, "Can't resolve the specified staff.");
			return -1;
		}
	}
}
