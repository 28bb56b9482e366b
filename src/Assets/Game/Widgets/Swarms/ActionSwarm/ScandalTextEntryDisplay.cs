/*
 * A text row that also shows a scandal token for the candidate named by CandidateId, with the
 * count taken from the entry's Count parameter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class ScandalTextEntryDisplay : TextEntryDisplay
	{
		[SerializeField]
		private ScandalTokenDisplay scandalDisplay;

		public override void Awake()
		{
			base.Awake();

			Assertion.AssertNotNull(scandalDisplay);
		}

		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);

			int count = entry.GetParameterAsInt("Count");
			string candidateId = entry.GetParameter("CandidateId");
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(entry.DistrictId);
			// The candidate is found through the district's chain of view models, so the token can
			// use that candidate's theme colour.
			CandidatesManagerViewModel candidateManager = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
			CandidateViewModel candidate = candidateManager.FindCandidate(candidateId);
			Color color = GameTheme.ResolveThemeColor(candidate);

			scandalDisplay.UpdateDisplay(color, count, false);
		}
	}
}
