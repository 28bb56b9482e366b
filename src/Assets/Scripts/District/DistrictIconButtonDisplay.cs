/*
 * Shows a district's small icon on a UI Image, resolving the sprite from the district's identifier
 * through the sprite pool.
 */
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

namespace Game {
public class DistrictIconButtonDisplay : MonoBehaviour {
	[SerializeField]
	private Image districtIcon;

	public DistrictIconButtonDisplay() {
	}

	private void Awake() {
		Assertion.AssertNotNull(this.districtIcon);
	}

	public void UpdateDisplay(DistrictViewModel district) {
		this.districtIcon.sprite = SpritePool.ResolveSprite ("GetSmallDistrictIconSprite", district.Identifier);
	}
}
}
