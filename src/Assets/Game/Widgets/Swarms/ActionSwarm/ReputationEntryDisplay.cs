/*
 * An action entry row that shows how a district's population is split between two candidates and
 * neutrals, and how that split changed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class ReputationEntryDisplay : ActionEntryDisplay
	{
		[SerializeField]
		private ThreeBarReputationDisplay reputationDisplay;

		private void Awake()
		{
			Assertion.AssertNotNull(reputationDisplay);
		}

		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);

			int candidate1PreviousReputation = entry.GetParameterAsInt("Candidate1PreviousReputation");
			int candidate1CurrentReputation = entry.GetParameterAsInt("Candidate1CurrentReputation");
			int candidate1Change = candidate1CurrentReputation - candidate1PreviousReputation;
			int candidate2PreviousReputation = entry.GetParameterAsInt("Candidate2PreviousReputation");
			int candidate2CurrentReputation = entry.GetParameterAsInt("Candidate2CurrentReputation");
			int candidate2Change = candidate2CurrentReputation - candidate2PreviousReputation;
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(entry.DistrictId);
			// Neutrals are the part of the population that neither candidate holds. For example,
			// with a population of 100, candidate 1 going from 30 to 35 and candidate 2 from 40 to
			// 38, neutrals go from 30 to 27. The changes are then 5, -2 and -3, and the three
			// changes always sum to zero.
			int neutralsPreviousReputation = district.Population - (candidate1PreviousReputation + candidate2PreviousReputation);
			int neutralsCurrentReputation = district.Population - (candidate1CurrentReputation + candidate2CurrentReputation);
			int neutralsChange = neutralsCurrentReputation - neutralsPreviousReputation;

			// The bars use the current values against the whole population; the labels carry the
			// changes.
			reputationDisplay.UpdateDisplay(candidate1CurrentReputation, candidate2CurrentReputation, district.Population);
			reputationDisplay.SetValuesLabel(Common.TextUtils.AsSignedText(candidate1Change), Common.TextUtils.AsSignedText(candidate2Change),
				Common.TextUtils.AsSignedText(neutralsChange));
		}
	}
}
