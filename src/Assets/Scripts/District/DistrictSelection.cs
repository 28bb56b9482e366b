/*
 * Turns a touch released inside a district into a DISTRICT_SELECTED signal carrying that
 * district's id, as long as the district is currently selectable. The required components ensure
 * the touch routines and visual elements exist when Awake looks them up. The start and end
 * selection signals are subscribed, but their handlers do nothing.
 */
using Common.Signal;
using UnityEngine;

namespace Game {
[RequireComponent(typeof(BoundedTouchRoutines))]
[RequireComponent(typeof(DistrictVisualElements))]
public class DistrictSelection : MonoBehaviour {
	private DistrictVisualElements districtVisualElements;

	public DistrictSelection() {
	}

	private void Awake() {
		this.districtVisualElements = base.GetComponent<DistrictVisualElements>();
		Assertion.AssertNotNull(this.districtVisualElements);

		BoundedTouchRoutines bounded = base.GetComponent<BoundedTouchRoutines>();
		bounded.AddTouchReleasedInsideAction(new BoundedTouchRoutines.Routine(this.SelectDistrict));

		GameSignals.START_DISTRICT_SELECTION.AddListener(new Signal.SignalListener(this.ActivateSelection));
		GameSignals.END_DISTRICT_SELECTION.AddListener(new Signal.SignalListener(this.DeactivateSelection));
	}

	private void OnDestroy() {
		GameSignals.START_DISTRICT_SELECTION.RemoveListener(new Signal.SignalListener(this.ActivateSelection));
		GameSignals.END_DISTRICT_SELECTION.RemoveListener(new Signal.SignalListener(this.DeactivateSelection));
	}

	private void SelectDistrict() {
		if (this.districtVisualElements.Selectable) {
			Signal signal = GameSignals.DISTRICT_SELECTED;
			// The signal object is shared, so parameters from an earlier dispatch are cleared
			// before the id is added.
			signal.ClearParameters();
			signal.AddParameter("DistrictId", this.districtVisualElements.DistrictId);
			signal.Dispatch();
		}
	}

	private void ActivateSelection(ISignalParameters parameters) {
	}

	private void DeactivateSelection(ISignalParameters parameters) {
	}
}
}
