/*
 * Manages pop-ups that show each district's reputation change. Awake hides the root and registers
 * both signal handlers through the SignalIntegrityHandler. Each SHOW_THREE_BAR_REPUTATION_RESULT
 * signal takes a ThreeBarReputationResultDisplay from the prefab pool and places it at the given
 * world position. The display is then initialized with the district and both candidates' previous
 * and current reputation. Displays that do not recycle themselves are tracked, and
 * CLOSE_REPUTATION_DECAY_SCREEN recycles them all and then dispatches
 * CLEAR_REPUTATION_DECAY_ITEMS.
 */
using Common;
using Common.Signal;
using Common.Utils;
using UnityEngine;

namespace Game
{
    internal class ReputationDecayScreen : MonoBehaviour
    {
        [SerializeField]
        private GameObject root = null;

        [SerializeField]
        private PrefabManager pool = null;

        [SerializeField]
        private SignalIntegrityHandler signalIntegrity = null;
        
        /// <summary>
        /// Holds only displays created with AutoRecycle false; the others recycle themselves.
        /// </summary>
        private SimpleList<ThreeBarReputationResultDisplay> activeThreeBarReputationDisplays;

        /// <summary>
        /// Name of the pooled prefab requested from the PrefabManager.
        /// </summary>
        private const string THREE_BAR_REPUTATION_RESULT_PREFAB = "ThreeBarReputationResultDisplay";

        #region Unity Lifecycle

        private void Awake()
        {
            Assertion.AssertNotNull(root);
            Assertion.AssertNotNull(signalIntegrity);
            activeThreeBarReputationDisplays = new SimpleList<ThreeBarReputationResultDisplay>();

            Hide();
            signalIntegrity.Add(GameSignals.CLOSE_REPUTATION_DECAY_SCREEN, Close);
            signalIntegrity.Add(GameSignals.SHOW_THREE_BAR_REPUTATION_RESULT, ShowThreeBarReputationResult);
        }

        #endregion

        #region Helpers

        private void Hide()
        {
            root.Deactivate();
        }

        #endregion

        #region Signal Handlers

        private void Close(ISignalParameters parameters)
        {
            RecycleAllThreeBarReputationResult();
            // Dispatched only after the tracked displays have been recycled.
            GameSignals.CLEAR_REPUTATION_DECAY_ITEMS.Dispatch();
        }

        private void ShowThreeBarReputationResult(ISignalParameters parameters)
        {
            // Values are cast or unboxed directly, so the sender must supply every key with
            // exactly these types; a missing key for a value type throws.
            Vector3 position = (Vector3)parameters.GetParameter("WorldPosition");
            DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
            bool autoRecycle = (bool)parameters.GetParameter("AutoRecycle");

            GameObject instance = pool.Request(THREE_BAR_REPUTATION_RESULT_PREFAB);
            instance.transform.position = position;

            var threeBarResult = instance.GetComponent<ThreeBarReputationResultDisplay>();
            Assertion.AssertNotNull(threeBarResult);
            // Named after the district so that each pooled instance can be told apart in the scene
            // hierarchy.
            threeBarResult.gameObject.name = district.Identifier + ".ThreeBarReputationResultDisplay";
            threeBarResult.AutoRecycle = autoRecycle;

            Assertion.AssertNotNull(threeBarResult);
            int candidate1PreviousReputation = (int)parameters.GetParameter("Candidate1PreviousReputation");
            int candidate1CurrentReputation = (int)parameters.GetParameter("Candidate1CurrentReputation");
            int candidate2PreviousReputation = (int)parameters.GetParameter("Candidate2PreviousReputation");
            int candidate2CurrentReputation = (int)parameters.GetParameter("Candidate2CurrentReputation");
            threeBarResult.Init(district, candidate1PreviousReputation, candidate1CurrentReputation, candidate2PreviousReputation, candidate2CurrentReputation);

            if (!autoRecycle)
            {
                // Tracked so Close can recycle it; auto-recycled displays are never added here.
                activeThreeBarReputationDisplays.Add(threeBarResult);
            }
        }
        #endregion

        private void RecycleAllThreeBarReputationResult()
        {
            for (int count = 0; count < activeThreeBarReputationDisplays.Count; count++)
            {
                activeThreeBarReputationDisplays[count].Recycle();
            }
            // Cleared after recycling so that the next Close does not recycle the same displays
            // twice.
            activeThreeBarReputationDisplays.Clear();
        }
    }
}
