/*
 * Shows whether a staff action can be used: the logistics cost, a background tint and the toggle's
 * interactable state. It also sets a hover text that explains why the action is blocked. The
 * (bool, int) overload applies the state with the staff-not-paid explanation. The (int, int)
 * overload works out the state from command points, calls it, then replaces the hover text with
 * the not-enough-logistics explanation. The hover dispatcher is fetched lazily, so either overload
 * also works if it is called before Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class StaffActionToggleDisplay : MonoBehaviour
    {
        [SerializeField]
        private Toggle toggle;

        [SerializeField]
        private Image logisticsBackground;

        [SerializeField]
        private Text logisticsLabel;

        [SerializeField]
        private Color disabledColor = Color.grey;

        [SerializeField]
        private Color defaultColor = new Color(0.0f, 173.0f, 0.0f);

        private HoverTextDispatcher hoverText;

        /// <summary>
        /// Localization id of the action's normal hover text. It is also the text placed inside
        /// either explanation prefix.
        /// </summary>
        [SerializeField]
        private string originalTextId;

        private const string NOT_ENOUGH_LOGISTICS = "NotEnoughLogistics";

        private const string STAFF_NOT_PAID = "StaffNotPaid";
        
        private void Awake()
        {
            Assertion.AssertNotNull(logisticsLabel);
            ResolveHoverText();
        }

        private void ResolveHoverText()
        {
            // Returns early once the dispatcher is cached, so repeated refreshes skip
            // GetComponent.
            if(hoverText != null)
            {
                return;
            }
            this.hoverText = GetComponent<HoverTextDispatcher>();
            Assertion.AssertNotNull(hoverText);
        }

        public void UpdateDisplay(int commandPoints, int logistics)
        {
            ResolveHoverText();
            // The action is enabled when command points cover the cost. For example, 3 points
            // against a cost of 5 gives -2 and disables it, while 5 against 5 gives 0 and enables
            // it.
            bool enabled = (commandPoints - logistics >= 0);

            // This call sets the staff-not-paid hover text on disable, and the branch below
            // overwrites it. Both steps are needed so the disabled case ends with the logistics
            // explanation.
            UpdateDisplay(enabled, logistics);

            if(enabled)
            {
                hoverText.ExplicitText = string.Empty;
                hoverText.TextId = originalTextId;
            }
            else
            {
                string prefix = LocalizationCenter.GetTranslation(NOT_ENOUGH_LOGISTICS);
                string innerText = LocalizationCenter.GetTranslation(originalTextId);
                // The translated prefix is used as the format string, and the action's own
                // translated text fills placeholder {0}.
                string explicitText = string.Format(prefix, innerText);
                hoverText.ExplicitText = explicitText;
                // TextId is cleared while ExplicitText holds the composed message, and the enabled
                // branch does the reverse. Only one of the two is set at a time.
                hoverText.TextId = string.Empty;
            }
        }

        public void UpdateDisplay(bool enabled, int logistics)
        {
            ResolveHoverText();
            this.toggle.interactable = enabled;
            this.logisticsLabel.text = logistics.ToString();
            // The tint follows the enabled flag: defaultColor when the action is usable,
            // disabledColor when it isn't.
            this.logisticsBackground.color = enabled ? this.defaultColor : this.disabledColor;

            if(enabled)
            {
                hoverText.ExplicitText = string.Empty;
                hoverText.TextId = originalTextId;
            }
            else
            {
                string prefix = LocalizationCenter.GetTranslation(STAFF_NOT_PAID);
                string innerText = LocalizationCenter.GetTranslation(originalTextId);
                string explicitText = string.Format(prefix, innerText);
                hoverText.ExplicitText = explicitText;
                hoverText.TextId = string.Empty;
            }
        }
    }
}
