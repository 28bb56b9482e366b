/*
 * Asks, through the HIGHLIGHT_DISTRICTS_WITH_CONCERN signal, for the districts with the concern
 * chosen in the ConcernSelector to be highlighted. It sends the request when the toggle is turned
 * on, and again on every platform change while the toggle stays on.
 */
using Common;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class DistrictsWithConcernHighlighter : MonoBehaviour
    {
        #region Fields

        [SerializeField]
        private Toggle toggle = null;

        [SerializeField]
        private ConcernSelector concernSelector = null;

        #endregion

        #region Unity Lifecycle

        private void Awake()
        {
            Assertion.AssertNotNull(toggle);
            Assertion.AssertNotNull(concernSelector);
            GameSignals.SELECTED_PLATFORM_CHANGED.AddListener(OnPlatformChanged);
        }

        private void OnDestroy()
        {
            GameSignals.SELECTED_PLATFORM_CHANGED.RemoveListener(OnPlatformChanged);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Write-only; true triggers a highlight and false does nothing here.
        /// </summary>
        public bool ToggleValue
        {
            set
            {
                if (value)
                {
                    HighlightDistricts();
                }
            }
        }

        public void HighlightDistricts()
        {
            var signal = GameSignals.HIGHLIGHT_DISTRICTS_WITH_CONCERN;
            // Sends the selected concern's Id under the ConcernName key.
            signal.AddParameter("ConcernName", concernSelector.SelectedConcern.Id);
            signal.Dispatch();
        }

        #endregion

        #region Event Handlers

        private void OnPlatformChanged(ISignalParameters parameters)
        {
            // Re-highlights while the toggle is on so the highlight follows the new platform.
            if (toggle.isOn)
            {
                HighlightDistricts();
            }
        }

        #endregion
    }
}
