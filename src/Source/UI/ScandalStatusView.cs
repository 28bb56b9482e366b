/*
 * Shows one scandal status message: the avatar, action text, a scandal token with the given colour
 * and count, and a status line. It then starts the attached TimedRecycle so the view removes
 * itself on its own schedule.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
    public class ScandalStatusView : MonoBehaviour
    {
		[SerializeField]
		IconDisplay staffDisplay;
		[SerializeField]
		Text actionText;
        [SerializeField]
        TimedRecycle timedRecycle;
		[SerializeField]
		Text textLabel;
        [SerializeField]
		ScandalTokenDisplay scandalDisplay;

		void Awake()
		{
			Assertion.AssertNotNull(staffDisplay);
			Assertion.AssertNotNull(actionText);
            Assertion.AssertNotNull(timedRecycle);
			Assertion.AssertNotNull(textLabel);
			Assertion.AssertNotNull(scandalDisplay);
		}
		
		public void Init(Color scandalColor, int scandalCount, string statusText, string actionText, string characterAvatar)
		{
			staffDisplay.UpdateDisplay(characterAvatar);
			// The parameter has the same name as the field, so this. is needed to reach the label.
			this.actionText.text = actionText;
			scandalDisplay.UpdateDisplay(scandalColor, scandalCount, false);
			textLabel.text = statusText;

            timedRecycle.Begin();
		}
    }
}
