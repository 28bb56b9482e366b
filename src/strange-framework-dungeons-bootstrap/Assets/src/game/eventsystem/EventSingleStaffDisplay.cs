/*
 * Shows one staff portrait in an event view and overlays a disabled marker once that staff member
 * is disabled. Init binds the staff, draws it and hides the overlay; the EVENT_STAFF_CHANGED
 * listener, registered in Awake and removed in OnDestroy, reacts only to signals for the bound
 * staff.
 */
using Common;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class EventSingleStaffDisplay : EventDisplay
	{
		[SerializeField]
		private StaffPortraitDisplay staffDisplay;
		
		[SerializeField]
		private Image disabledOverlay;
		
		private StaffViewModel staff;
		
		
		private void Awake()
		{
			Assertion.AssertNotNull(staffDisplay);
			Assertion.AssertNotNull(disabledOverlay);
			GameSignals.EVENT_STAFF_CHANGED.AddListener(OnStaffChanged);
		}
		
		
		private void OnDestroy()
		{
			GameSignals.EVENT_STAFF_CHANGED.RemoveListener(OnStaffChanged);
		}
		
		
		public void Init(StaffViewModel staff)
		{
			this.staff = staff;
			UpdateDisplay();
			
			disabledOverlay.gameObject.Deactivate();
		}
		
		
		public override void UpdateDisplay()
		{
			staffDisplay.UpdateDisplay(staff);
		}
		
		
		private void OnStaffChanged(ISignalParameters parameters)
		{
			StaffViewModel parameterStaff = 
				parameters.GetParameter("StaffViewModel") as StaffViewModel;
			if (staff != parameterStaff)
			{
				return;
			}
			
			// Ugly hack - don't try to modularize...
			if (parameterStaff.DisableCount > 0)
			{
				// Moved under the portrait and placed at its origin.
				disabledOverlay.transform.parent = staffDisplay.transform;
				disabledOverlay.transform.localPosition = VectorUtils.ZERO;
				disabledOverlay.gameObject.Activate();
			}
		}
	}
}
