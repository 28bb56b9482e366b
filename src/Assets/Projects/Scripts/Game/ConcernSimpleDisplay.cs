/*
 * Shows a concern as an icon, a value and an optional localized name, or as an empty placeholder.
 * AnimateDisplay instead counts the value label from one number to another with a LeanTween value
 * tween.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class ConcernSimpleDisplay : MonoBehaviour
    {
        [SerializeField]
        private ConcernIconDisplay concernIconDisplay;

        [SerializeField]
        private Text valueLabel;

        /// <summary>
        /// Only this label is optional; the icon display and the value label are asserted in Awake.
        /// </summary>
        [Tooltip("This is optional")]
        [SerializeField]
        private Text nameLabel;

        private void Awake()
        {
            Assertion.AssertNotNull(concernIconDisplay);
            Assertion.AssertNotNull(valueLabel);
        }

        /// <summary>
        /// Placeholder state: the Unknown icon, value 0, and ? in the name label when one is
        /// assigned.
        /// </summary>
        public void DisplayAsEmpty()
        {
            concernIconDisplay.DisplayAsEmpty();
            valueLabel.text = "0";

            if (nameLabel != null)
            {
                nameLabel.text = "?";
            }
        }

        public void UpdateDisplay(string concernName, int newValue)
        {
            UpdateIcon(concernName);
            UpdateValue(newValue);

            if (nameLabel != null)
            {
                nameLabel.text = LocalizationCenter.GetTranslation("Concerns/" + concernName);
            }
        }

        public void AnimateDisplay(string concernName, int from, int to, float duration)
        {
            UpdateIcon(concernName);
            // Each tween step truncates the float to int, so the label shows whole numbers while
            // easing out toward to. The name label is not touched here.
            LeanTween.value(gameObject, (tweenValue) => { UpdateValue((int)tweenValue);}, from, to, duration).setEase(LeanTweenType.easeOutQuad);
        }

        private void UpdateIcon(string concernName)
        {
            concernIconDisplay.UpdateDisplay(concernName);
        }

        private void UpdateValue(int newValue)
        {
            valueLabel.text = newValue.ToString();
        }
    }
}
