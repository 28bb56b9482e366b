/*
 * Shows one funds change as a short-lived entry: a staff avatar, an action text and a signed
 * amount followed by the funds quad tag. Init fills all three and then starts the timed recycle,
 * so each entry is populated before its countdown begins.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
    internal class FundsResultView : MonoBehaviour
    {
        [SerializeField]
        private IconDisplay staffDisplay;

        [SerializeField]
        private Text actionText;

        [SerializeField]
        private Text fundsLabel;

        [SerializeField]
        private TimedRecycle timedRecycle;

        private void Awake ()
        {
            Assertion.AssertNotNull(this.staffDisplay);
            Assertion.AssertNotNull(this.actionText);
            Assertion.AssertNotNull(this.fundsLabel);
            Assertion.AssertNotNull(this.timedRecycle);
        }

        public void Init (int amount, string text, string characterAvatar)
        {
            this.staffDisplay.UpdateDisplay(characterAvatar);
            this.actionText.text = text;
            // The amount gets an explicit sign, so gains and losses read differently, and the
            // funds quad tag follows the number.
            this.fundsLabel.text = TextUtils.AsSignedText(amount) + " <quad class=\"funds\">";
            // Begin is called only after the text is set, so the countdown never runs on an entry
            // that is still empty.
            this.timedRecycle.Begin();
        }
    }
}
