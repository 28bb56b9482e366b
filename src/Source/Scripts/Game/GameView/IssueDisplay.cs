using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// One concern (issue) of a district in the concerns overlay: its icon and value, and a marker
    /// shown when it is the concern that changed last.
    /// </summary>
    public class IssueDisplay : MonoBehaviour
    {
        [SerializeField]
        private ConcernIconDisplay iconDisplay;

        [SerializeField]
        private Text valueLabel;

        [SerializeField]
        private GameObject updatedMarker;

        private void Awake()
        {
            Assertion.AssertNotNull(iconDisplay);
            Assertion.AssertNotNull(valueLabel);
            Assertion.AssertNotNull(updatedMarker);
        }

        public void SetDisplay(ConcernViewModel concern)
        {
            iconDisplay.UpdateDisplay(concern.Name);
            valueLabel.text = concern.Value.ToString();
            updatedMarker.SetActive(false);
        }

        public void UpdateDisplay(ConcernViewModel concern, string lastUpdatedConcern)
        {
            iconDisplay.UpdateDisplay(concern.Name);
            valueLabel.text = concern.Value.ToString();
            updatedMarker.SetActive(concern.Name == lastUpdatedConcern);
        }
    }
}
