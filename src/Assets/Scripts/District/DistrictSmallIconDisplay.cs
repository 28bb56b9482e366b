/*
 * Shows a district's small icon, and its localized name as hover text when a hover dispatcher is
 * assigned. It can hide the icon, and optionally the background, by zeroing alpha. The sprite is
 * fetched through the "GetSmallDistrictIconSprite" query using the district's identifier.
 */
using Common;
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

namespace Game {
	public class DistrictSmallIconDisplay : MonoBehaviour {

		[SerializeField] private Image icon;
		[SerializeField] private Image background;
		[SerializeField] private HoverTextDispatcher hover;

		/// <summary>
		/// White with zero alpha, used to hide the icon without changing its sprite.
		/// </summary>
		private static Color TRANSPARENT = new Color(1f, 1f, 1f, 0f);

		public DistrictSmallIconDisplay() {
		}

		private void Awake() {
			Assertion.AssertNotNull(this.icon);
		}

		public void UpdateDisplay(string districtId) {
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);
			this.UpdateDisplay(district);
		}

		public void UpdateDisplay(DistrictViewModel district) {
			IQueryRequest query = QuerySystem.Start("GetSmallDistrictIconSprite");
			query.AddParameter("Name", district.Identifier);
			Sprite sprite = QuerySystem.Complete<Sprite>(query);

            // Resetting to white undoes any earlier HideDisplay before the new sprite is shown.
            this.icon.color = Color.white;
			this.icon.sprite = sprite;

			if (this.hover != null) {
				this.hover.ExplicitText = district.LocalizedName;
			}
		}

		public void HideDisplay() {
			this.icon.color = TRANSPARENT;
		}

		public void HideDisplay(bool flag) {
			this.icon.color = TRANSPARENT;
			if (flag == true) {
				// The background keeps its RGB and only its alpha is set to 0, so a later
				// UpdateDisplay with a color restores it.
				Color color = this.background.color;
				this.background.color = new Color(color.r, color.g, color.b, 0f);
			}
		}

		/// <summary>
		/// Unlike icon, background is not checked in Awake, so this overload and HideDisplay(true)
		/// rely on it being assigned.
		/// </summary>
		public void UpdateDisplay(DistrictViewModel district, Color color) {
			this.UpdateDisplay (district);
			this.background.color = color;
		}
	}
}
