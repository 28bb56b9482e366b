/*
 * Wraps one toggle that shows a character avatar and a daily salary. It can turn the toggle on or
 * report whether it is on. UpdateDisplay only changes visuals, not the toggle state.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
    internal class StaffSalaryToggleDisplay : MonoBehaviour
    {
        [SerializeField]
        private Toggle toggle;

        [SerializeField]
        private Image avatar;

        [SerializeField]
        private Text salaryLabel;

        private void Awake()
        {
            Assertion.AssertNotNull(toggle);
            Assertion.AssertNotNull(avatar);
            Assertion.AssertNotNull(salaryLabel);
        }

        public void UpdateDisplay (string characterAvatar, int dailySalary)
        {
            this.avatar.sprite = SpritePool.ResolveSprite("GetCharacterAvatarSprite", characterAvatar);
            // The amount is followed by a funds quad tag wrapped in an anchor named "Funds".
            this.salaryLabel.text = TextUtils.AsCommaSeparated(dailySalary) + " <a name=\"Funds\"><quad class=\"funds\"></a>";
        }

        public void TurnOn()
        {
            // This only turns the toggle on. Turning it off, and any grouping with other toggles,
            // is left to the Toggle component itself.
            this.toggle.isOn = true;
        }

        public bool IsOn
        {
            get
            {
                return this.toggle.isOn;
            }
        }
    }
}
