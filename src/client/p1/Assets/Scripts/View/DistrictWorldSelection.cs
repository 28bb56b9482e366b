/*
 * Turns a touch released inside this object's bounds into a DISTRICT_SELECTED_IN_WORLD signal
 * carrying the assigned district's id.
 */
using UnityEngine;

namespace Game {
	/// <summary>
	/// Guarantees the BoundedTouchRoutines component that Awake fetches with GetComponent.
	/// </summary>
	[RequireComponent(typeof(BoundedTouchRoutines))]
	public class DistrictWorldSelection : MonoBehaviour {
		[SerializeField]
		private DistrictVisualElements districtVisual;

		void Awake() {
			Assertion.AssertNotNull(districtVisual);

			BoundedTouchRoutines touchRoutines = GetComponent<BoundedTouchRoutines>();
			touchRoutines.AddTouchReleasedInsideAction(SelectDistrict);
		}

		private void SelectDistrict() {
			Common.Signal.Signal signal = GameSignals.DISTRICT_SELECTED_IN_WORLD;
			// The signal is shared, so old parameters are cleared before the district id is added.
			signal.ClearParameters();
			signal.AddParameter("DistrictId", districtVisual.DistrictId);
			signal.Dispatch();
		}
	}
}
