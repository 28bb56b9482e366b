/*
 * For one concern, shows each of the two candidates' avatars if that candidate holds an issue with
 * the concern's name, and an empty slot otherwise. It can also write each candidate's value for
 * that issue into labels. The candidates manager is reached by walking from the concern through
 * its district and districts manager up to the model center.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    internal class MatchingCandidatesToConcernDisplay : MonoBehaviour
    {
        [SerializeField]
        private CandidateAvatarDisplay[] candidatesDisplay;

        [SerializeField]
        private Text[] candidatePlatformValues;

        private void Awake()
        {
            // Slot 0 always shows candidate 1 and slot 1 shows candidate 2, so exactly two avatar
            // displays are required.
            Assertion.Assert(this.candidatesDisplay.Length == 2);
        }

        public void UpdateDisplay(ConcernViewModel concern)
        {
            CandidatesManagerViewModel candidatesManager = concern.ParentDistrict.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
            // Candidate 1
            if (candidatesManager.Candidate1.FindIssue(concern.Name) != null)
            {
                this.candidatesDisplay[0].gameObject.Activate();
                this.candidatesDisplay[0].UpdateDisplay(candidatesManager.Candidate1);
            }
            else
            {
                this.candidatesDisplay[0].ShowAsEmpty();
            }
            // Candidate 2
            if (candidatesManager.Candidate2.FindIssue(concern.Name) != null)
            {
                candidatesDisplay[1].gameObject.Activate();
                candidatesDisplay[1].UpdateDisplay(candidatesManager.Candidate2);
            }
            else
            {
                candidatesDisplay[1].ShowAsEmpty();
            }

            // Platform value labels are optional. They are updated only when exactly two are
            // assigned; otherwise this step is skipped.
            if (this.candidatePlatformValues.Length == 2)
            {
                UpdateCandidatePlatformDisplay(this.candidatePlatformValues[0], candidatesManager.Candidate1, concern.Name);
                UpdateCandidatePlatformDisplay(this.candidatePlatformValues[1], candidatesManager.Candidate2, concern.Name);
            }
        }

        /// <summary>
        /// Writes the candidate's value for the named issue as plain text.
        /// </summary>
        private void UpdateCandidatePlatformDisplay(Text label, CandidateViewModel candidate, string concernName)
        {
            label.text = candidate.GetIssueValue(concernName).ToString();
        }
    }
}
