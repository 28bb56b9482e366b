/*
 * Shows one concern as a row. It has a bar with the concern's icon and value, then shows for each
 * of two candidates whether that candidate has an issue with the concern's name. Candidates are
 * fetched from CandidatesResolverView by position, so match display i always shows candidate i.
 * Each UpdateDisplay overload has an isOn counterpart that passes the on/off state down to the bar
 * and every match display.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Query;

namespace Game
{
    public class ConcernDisplay : MonoBehaviour
    {
        [SerializeField]
        private CandidatesResolverView candidatesResolver;

        [SerializeField]
        private ConcernBarDisplay barDisplay;

        [SerializeField]
        private CandidateConcernMatchDisplay[] candidatesMatchDisplay;

        private void Awake()
        {
            Assertion.AssertNotNull(candidatesResolver);
            Assertion.AssertNotNull(barDisplay);
            // Exactly two match displays are expected, one per candidate slot read by index below.
            Assertion.Assert(candidatesMatchDisplay.Length == 2);
        }

        public void UpdateDisplay(ConcernViewModel concern)
        {
            barDisplay.UpdateDisplay(concern.Name, concern.Value);

            UpdateCandidateIssues(concern);
        }

        public void UpdateDisplay(ConcernViewModel concern, bool isOn)
        {
            barDisplay.UpdateDisplay(concern.Name, concern.Value, isOn);

            UpdateCandidateIssues(concern, isOn);
        }

        private void UpdateCandidateIssues(ConcernViewModel concern)
        {
            for (int i = 0; i < candidatesMatchDisplay.Length; ++i)
            {
                CandidateViewModel candidate = candidatesResolver.GetCandidateByIndex(i);
                // FindIssue gives null when the candidate has no issue of that name. That null is
                // passed on as the false match flag.
                IssueViewModel issue = candidate.FindIssue(concern.Name);
                candidatesMatchDisplay[i].UpdateDisplay(candidate, issue != null, concern.Name);
            }
        }

        private void UpdateCandidateIssues(ConcernViewModel concern, bool isOn)
        {
            for (int i = 0; i < candidatesMatchDisplay.Length; ++i)
            {
                CandidateViewModel candidate = candidatesResolver.GetCandidateByIndex(i);
                // Same lookup as the overload without isOn; only the extra state is forwarded.
                IssueViewModel issue = candidate.FindIssue(concern.Name);
                candidatesMatchDisplay[i].UpdateDisplay(candidate, issue != null, concern.Name, isOn);
            }
        }
    }
}
