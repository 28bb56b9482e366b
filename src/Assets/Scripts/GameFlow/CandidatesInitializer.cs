/*
 * Holds the two designer-configured candidates and publishes them when setup begins. Awake
 * subscribes to BEGIN_SETUP; on that signal, both candidates are put on PREPARE_CANDIDATES and
 * dispatched. The ICandidateDataSource getters give the same two objects on demand.
 */
using UnityEngine;

using Common;
using Common.Xml;
using Common.Query;
using Common.Signal;

namespace Game
{
    // Script responsible for preparing candidate start data for other systems to consume later on
    public class CandidatesInitializer : MonoBehaviour, ICandidateDataSource
    {
        [SerializeField]
        private CandidateData candidate1;

        [SerializeField]
        private CandidateData candidate2;

        private void Awake()
        {
            GameSignals.BEGIN_SETUP.AddListener(PrepareCandidates);
        }

        /// <summary>
        /// Unsubscribes so that later BEGIN_SETUP dispatches do not call into a destroyed
        /// component.
        /// </summary>
        private void OnDestroy()
        {
            GameSignals.BEGIN_SETUP.RemoveListener(PrepareCandidates);
        }

        /// <summary>
        /// PREPARE_CANDIDATES is a shared signal object, so its parameters are cleared first to
        /// drop values left over from earlier dispatches. Candidates are sent under the keys
        /// "Candidate1" and "Candidate2".
        /// </summary>
        private void PrepareCandidates(ISignalParameters parameters)
        {
            Signal event_ = GameSignals.PREPARE_CANDIDATES;
            event_.ClearParameters();
            event_.AddParameter("Candidate1", this.candidate1);
            event_.AddParameter("Candidate2", this.candidate2);
            event_.Dispatch();
        }

        public CandidateData GetCandidate1()
        {
            return this.candidate1;
        }

        public CandidateData GetCandidate2()
        {
            return this.candidate2;
        }
    }
}
