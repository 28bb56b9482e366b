/*
 * A row in the election results list for one district. It shows the district's name, a small icon
 * and a three-bar reputation display, which Init fills and the AnimateReputationDisplay overloads
 * then move at a rate.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	class ElectionDistrictRow : MonoBehaviour
	{
		[SerializeField]
		Text nameLabel;

		[SerializeField]
		Image icon;

		[SerializeField]
		ThreeBarReputationDisplay reputationDisplay;

		DistrictViewModel district;

		private void Awake()
		{
			Assertion.AssertNotNull(nameLabel);
			Assertion.AssertNotNull(icon);
			Assertion.AssertNotNull(reputationDisplay);
		}

		internal void Init(DistrictViewModel district)
		{
			this.district = district;
			Assertion.AssertNotNull(this.district);

			this.nameLabel.text = this.district.LocalizedName;

			// The icon is looked up by the district's identifier, not by its localized name.
			this.icon.sprite = SpritePool.ResolveSprite("GetSmallDistrictIconSprite", this.district.Identifier);

			// The first and second reputation entries feed the first and second bars, with
			// population as the whole.
			int reputation1Value = district.ReputationCollection[0].Value;
			int reputation2Value = district.ReputationCollection[1].Value;
			reputationDisplay.UpdateDisplay(
				reputation1Value, 
				reputation2Value,
				this.district.Population);
		}

		internal ThreeBarReputationDisplay ReputationDisplay
		{
			set 
			{ 
				this.reputationDisplay = value;
			}
			get 
			{ 
				return this.reputationDisplay;
			}
		}

		public void AnimateReputationDisplay(int reputation1, int reputation2, int population)
		{
			this.reputationDisplay.UpdateDisplayByRate(reputation1, reputation2, population);
		}

		public void AnimateReputationDisplay(int reputation1, int reputation2, int undecided, int population)
		{
			this.reputationDisplay.UpdateDisplayByRate(reputation1, reputation2, undecided, population);
		}

		/// <summary>
		/// Lets a waiting state poll whether the bars have finished moving.
		/// </summary>
		public bool IsUpdating() 
		{
			return this.reputationDisplay.IsUpdating();
		}
	}
}
