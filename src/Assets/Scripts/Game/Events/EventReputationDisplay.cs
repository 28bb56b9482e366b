/*
 * Shows the reputation split of one district between two candidates in the event window. Init
 * stores the district and draws it at once. EVENT_REPUTATION_CHANGED signals for that district,
 * matched by reference, animate to the new votes over animationDuration.
 */
using Common.Signal;
using Common.Query;
using UnityEngine;

namespace Game
{
	internal class EventReputationDisplay : EventDisplay
	{
		[SerializeField]
		private ThreeBarReputationDisplay reputationDisplay;

		private DistrictViewModel district;
		
		[SerializeField]
		private float animationDuration = 2.0f;

		private void Awake()
		{
			Assertion.AssertNotNull(reputationDisplay);

			GameSignals.EVENT_REPUTATION_CHANGED.AddListener(OnReputationChanged);
		}

		private void OnDestroy()
		{
			GameSignals.EVENT_REPUTATION_CHANGED.RemoveListener(OnReputationChanged);
		}

		public void Init(DistrictViewModel district)
		{
			this.district = district;
			Assertion.AssertNotNull(this.district);
			
			UpdateDisplay();
		}

		public override void UpdateDisplay()
		{
			// Entries 0 and 1 of ReputationCollection are read as the two candidates' votes, so
			// the collection needs at least two entries; the district population is passed
			// alongside.
			int candidate1Votes = district.ReputationCollection[0].Value;
			int candidate2Votes = district.ReputationCollection[1].Value;
			reputationDisplay.UpdateDisplay(candidate1Votes, candidate2Votes, district.Population);
		}

		private void OnReputationChanged(ISignalParameters parameters)
		{
			DistrictViewModel districtParam = parameters.GetParameter("District") as DistrictViewModel;
			if (district != districtParam)
			{
				return;
			}
			
			int candidate1Votes = (int)parameters.GetParameter("Candidate1Votes");
			int candidate2Votes = (int)parameters.GetParameter("Candidate2Votes");
			// The new counts come from the signal parameters rather than the district, and the
			// population comes from the signal's district, which is the same object here.
			reputationDisplay.UpdateDisplayByRate(candidate1Votes, candidate2Votes, districtParam.Population, animationDuration);
		}
	}
}
