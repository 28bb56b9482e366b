/*
 * Highlights a staff token while a touch is over it, but only when the token belongs to the
 * candidate whose turn it is. Awake registers the enter and exit callbacks on
 * BoundedTouchRoutines. A flag records whether this trigger did the highlighting, so exit only
 * undoes its own highlight.
 */
using Common.Query;
using UnityEngine;
using Common.Signal;

namespace Game
{
    internal class HighlightStaffHoverTrigger : MonoBehaviour
    {
        [SerializeField]
        private BoundedTouchRoutines boundedRoutines;

        [SerializeField]
        private StaffTokenView staffView;

        private bool highlighted;

        private CandidatesManagerViewModel candidatesManager;

        /// <summary>
        /// Resolved on first use and cached. The chain needs staffView.Staff to be set before the
        /// first touch.
        /// </summary>
        private CandidatesManagerViewModel CandidatesManager
        {
            get
            {
                if(candidatesManager == null)
                {
                    candidatesManager = staffView.Staff.ParentCandidate.ParentCandidatesManager;
                }
                return candidatesManager;
            }
        }

        private void Awake ()
        {
            Assertion.AssertNotNull(boundedRoutines);
            Assertion.AssertNotNull(staffView);
            boundedRoutines.AddTouchEnterAction(OnTouchEnter);
            boundedRoutines.AddTouchExitAction(OnTouchExit);
        }

        private void OnTouchEnter ()
        {
            // Tokens of any candidate other than the current one ignore the touch and leave
            // highlighted false.
            if(CandidatesManager.CurrentCandidate != staffView.Staff.ParentCandidate)
            {
                return;
            }
            this.staffView.Highlight();
            this.highlighted = true;
        }

        private void OnTouchExit ()
        {
            // Without this check, exit would unhighlight a token that enter skipped, which could
            // undo a highlight set by something else.
            if(highlighted)
            {
                this.staffView.Unhighlight();
                this.highlighted = false;
            }
        }
    }
}
