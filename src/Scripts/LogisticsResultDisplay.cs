/*
 * Fills one logistics result entry with a staff avatar, an action text and a signed command-point
 * amount, then starts its timed recycle. Awake asserts that all four serialized references are
 * assigned.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class LogisticsResultDisplay : MonoBehaviour
	{
		[SerializeField]
		private IconDisplay staffDisplay;

		[SerializeField]
		private Text actionText;

		[SerializeField]
		private Text logisticsLabel;

		[SerializeField]
		private TimedRecycle timedRecycle;

		private void Awake()
		{
			Assertion.AssertNotNull(staffDisplay);
			Assertion.AssertNotNull(actionText);
			Assertion.AssertNotNull(logisticsLabel);
			Assertion.AssertNotNull(timedRecycle);
		}

		public void Init(int amount, string text, string characterAvatar)
		{
			staffDisplay.UpdateDisplay(characterAvatar);
			actionText.text = text;
			// The signed amount is followed by a rich-text quad tag of class commandpoints.
			logisticsLabel.text = TextUtils.AsSignedText(amount) + " <quad class=\"commandpoints\">";

			// Begin is called only after all content is set.
			timedRecycle.Begin();
		}
	}
}
