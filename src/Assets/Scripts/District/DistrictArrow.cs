/*
 * Marks a target district on screen and shows or hides it by toggling its GameObject.
 */
using UnityEngine;

namespace Game {
internal class DistrictArrow : MonoBehaviour {
	public DistrictVisualElements targetDistrict;

	public DistrictArrow() {
	}

	private void Start() {
		Assertion.AssertNotNull(this.targetDistrict);
	}

	public void Show() {
		base.gameObject.SetActive(true);
	}

	public void Hide() {
		base.gameObject.SetActive(false);
	}
}
}
