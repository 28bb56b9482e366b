/*
 * Collects the DistrictArrow components found on this object's direct children. Each time the
 * handler is shown, it decides which arrows are visible from the target district's blockade state
 * and the current candidate.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game {
internal class DistrictArrowHandler : MonoBehaviour {
	[SerializeField]
	private List<DistrictArrow> arrows;

	public DistrictArrowHandler() {
	}

	private void Awake() {
		// Children are appended to the serialized list, so any arrows already assigned in the
		// inspector are kept as well.
		for (int i = 0; i < base.transform.childCount; i++) {
			if (base.transform.GetChild(i).GetComponent<DistrictArrow>()) {
				DistrictArrow districtArrow = base.transform.GetChild(i).GetComponent<DistrictArrow>();
				this.arrows.Add(districtArrow);
			}
		}
	}

	private void UpdateDisplay() {
		for (int i = 0; i < this.arrows.Count; i++) {
			DistrictArrow arrow = this.arrows[i];
			// An arrow toward an unblocked district is always shown, while one toward a blocked
			// district is shown only if the current candidate is the one blockading it.
			if (arrow.targetDistrict.Blocked) {
				DistrictViewModel viewModel = CoreUtils.GetDistrictViewModel (arrow.targetDistrict.DistrictId);
				CandidatesManagerViewModel manager = viewModel.ParentDistrictsManager.ParentModelCenter.CandidatesManager;

				if (viewModel.IsBlockadedBy (manager.CurrentCandidate.Identifier))
					arrow.Show ();
				else
					arrow.Hide ();
			}
			else
				arrow.Show ();
		}
	}

	public void Show() {
		base.gameObject.SetActive(true);
		// Arrow visibility is recomputed on every Show, so it reflects blockades that changed
		// while the handler was hidden.
		this.UpdateDisplay();
	}

	public void Hide() {
		base.gameObject.SetActive(false);
	}
}
}
