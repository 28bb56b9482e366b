/*
 * Fills a pop-up describing a revealed scandal's penalty. Init shows the penalized district's
 * icon. It uses the red scandal sprite when the penalty belongs to candidate 2 and the blue one
 * otherwise. It writes the command, reputation and relationship changes as signed numbers, each
 * followed by an inline quad icon. Finally it either starts or stops the attached TimedRecycle,
 * depending on recycleAutomatically.
 */
using System;
using Common;
using Common.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class ScandalResultView : MonoBehaviour
	{
		[SerializeField]
		private DistrictSmallIconDisplay districtIcon;

		[SerializeField]
		private Text scandalRevealedLabel;

		[SerializeField]
		private Text penaltiesLabel;

		[SerializeField]
		private TimedRecycle timedRecycle;

		private void Awake()
		{
			Assertion.AssertNotNull(districtIcon);
			Assertion.AssertNotNull(scandalRevealedLabel);
			Assertion.AssertNotNull(penaltiesLabel);
			Assertion.AssertNotNull(timedRecycle);
		}

		public void Init(PenaltyViewModel penalty, bool recycleAutomatically)
		{
			districtIcon.UpdateDisplay(penalty.ParentDistrict.Identifier);

			string spriteName = "blue_scandal";
			CandidateViewModel candidate2 = penalty.ParentDistrict.ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate2;
			if (penalty.CandidateId.Equals(candidate2.Identifier))
			{
				spriteName = "red_scandal";
			}

			scandalRevealedLabel.text = string.Format("<quad class=\"{0}\"> Scandal Revealed!", spriteName);

			// The deducted amounts are negated so a deduction reads as a loss; for example,
			// ReputationDeducted 5 is passed as −5. CommandPenalty is passed as it stands.
			penaltiesLabel.text = string.Format(
				"{0} <quad class=\"commandpoints\">  {1} <quad class=\"reputation\"> {2} <quad class=\"patron\">",
				TextUtils.AsSignedText(penalty.CommandPenalty),
				TextUtils.AsSignedText(-penalty.ReputationDeducted),
				TextUtils.AsSignedText(-penalty.RelationshipDeducted)
			);
			
			if (recycleAutomatically)
			{
				timedRecycle.Begin();
			}
			else
			{
				timedRecycle.Stop();
			}
		}
	}
}
