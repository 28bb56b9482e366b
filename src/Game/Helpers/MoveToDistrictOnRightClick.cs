/*
 * On a touch released inside this object's bounds, dispatches MOVE_SELECTED_STAFF_TO_DISTRICT
 * carrying the linked district visual's "DistrictId".
 */
using Common;
using Common.Signal;
using UnityEngine;

namespace Game
{
    [RequireComponent(typeof(BoundedTouchRoutines))]
	internal class MoveToDistrictOnRightClick : MonoBehaviour
	{
		[SerializeField]
		private DistrictVisualElements districtVisual;

		private void Awake()
		{
			Assertion.AssertNotNull(districtVisual);

            BoundedTouchRoutines boundedTouch = GetComponent<BoundedTouchRoutines>();
			boundedTouch.AddTouchReleasedInsideAction(MoveToDistrict);
		}
		
		private void MoveToDistrict()
		{
			Signal signal = GameSignals.MOVE_SELECTED_STAFF_TO_DISTRICT;
			// The signal object is shared. Clearing drops parameters left on it by earlier
			// dispatchers before this one is added.
			signal.ClearParameters();
			signal.AddParameter("DistrictId", districtVisual.DistrictId);
			signal.Dispatch();
		}
	}
}
