/*
 * Connects game signals to the overall reputation display. It triggers a full redraw when game
 * setup finishes and a rate-based update on each reputation change. Listeners are added in Awake
 * and removed in OnDestroy, so the static signals stop calling this object once it is destroyed.
 */
using Common;
using Common.Signal;
using UnityEngine;

namespace Game
{
    internal class MainHudReputationHandler : MonoBehaviour
    {
        [SerializeField]
        private OverallReputationDisplay overallReputationDisplay = null;

        #region Unity Lifecycle
        private void Awake()
        {
            Assertion.AssertNotNull(overallReputationDisplay);

            GameSignals.GAME_SETUP_FINISHED.AddListener(UpdateDisplay);
            GameSignals.REPUTATION_CHANGED.AddListener(UpdateDisplayByRate);
        }

        private void OnDestroy()
        {
            GameSignals.GAME_SETUP_FINISHED.RemoveListener(UpdateDisplay);
            GameSignals.REPUTATION_CHANGED.RemoveListener(UpdateDisplayByRate);
        }
        #endregion

        #region Event Handlers
        private void UpdateDisplay(ISignalParameters parameters)
        {
            overallReputationDisplay.UpdateDisplay();
        }

        private void UpdateDisplayByRate(ISignalParameters parameters)
        {
            overallReputationDisplay.UpdateDisplayByRate();
        }
        #endregion
    }
}
