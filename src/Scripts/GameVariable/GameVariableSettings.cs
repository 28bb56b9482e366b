using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Applies various settings caused by updated game variables.
    /// </summary>
    public class GameVariableSettings : MonoBehaviour
    {
        [SerializeField]
        private TimeReferenceManager timeReferenceManager;

        private const string WORLD_TIME_SCALE = "WorldTimeScale";

        private void Awake()
        {
            Assertion.AssertNotNull(timeReferenceManager);

            // Start a one time coroutine to init all the settings.
            StartCoroutine(SetSettings());
        }

        /// <summary>
        /// Runs once. TimeReferenceManager creates its world time reference in its own Awake, so
        /// applying the scale a frame later ensures SetWorldTimeScale has a reference to set.
        /// </summary>
        private IEnumerator SetSettings()
        {
            yield return null; // Wait for all other gameobjects to be created.
            SetWorldTimeScale();
        }

        private void SetWorldTimeScale()
        {
            // Replaces the manager's default time scale with the WorldTimeScale game variable.
            float timeScale = GameVariablesQuery.GetFloat(WORLD_TIME_SCALE);
            timeReferenceManager.SetWorldTimeScale(timeScale);
        }
    }
}
