/*
 * Refreshes the HUD district icon when the selected district changes, and ignores a change to no
 * selection.
 */
using Game;
using UnityEngine;

public class DistrictsHudPanelView : DistrictsHudPanelViewViewBase {
	[SerializeField] private DistrictIconButtonDisplay districtIconObject;

	public override void SelectedDistrictChanged(DistrictViewModel district) {
		if (district == null)
			return;
		districtIconObject.UpdateDisplay(district);
	}
}
