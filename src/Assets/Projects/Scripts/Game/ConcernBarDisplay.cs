/*
 * Shows a concern's icon and numeric value, handing the icon to ConcernIconDisplay. The overload
 * taking isOn also greys the icon when off and tints the value background green when on and grey
 * when off.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Query;

namespace Game
{
    public class ConcernBarDisplay : MonoBehaviour
    {
        [SerializeField]
        private ConcernIconDisplay concernIconDisplay;

        [SerializeField]
        private Image valueBackground;

        [SerializeField]
        private Text valueLabel;

        /// <summary>
        /// Fixed tints for the value background: green for an active concern, dark grey for an
        /// inactive one.
        /// </summary>
        private static readonly Color GREEN = new Color32(0, 173, 0, 255);
        private static readonly Color GREY = new Color32(105, 105, 105, 255);

        private void Awake()
        {
            Assertion.AssertNotNull(concernIconDisplay);
            Assertion.AssertNotNull(valueLabel);
        }

        public void UpdateDisplay(string concernName, int value)
        {
            Sprite conditionSprite = SpritePool.ResolveSprite("GetIssueIconSprite", concernName);
            concernIconDisplay.UpdateDisplay(concernName);
            valueLabel.text = value.ToString();
        }

        /// <summary>
        /// valueBackground is not checked in Awake, so this overload needs it assigned in the
        /// inspector.
        /// </summary>
        public void UpdateDisplay(string concernName, int value, bool isOn)
        {
            Sprite conditionSprite = SpritePool.ResolveSprite("GetIssueIconSprite", concernName);
            concernIconDisplay.UpdateDisplay(concernName, isOn);
            valueLabel.text = value.ToString();
            valueBackground.color = isOn ? GREEN : GREY;
        }
    }
}
