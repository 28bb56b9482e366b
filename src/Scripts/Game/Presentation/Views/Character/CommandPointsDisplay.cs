/*
 * Shows a command point amount after an icon markup prefix. AnimateDisplay tweens from one value
 * to the other over the duration with an ease-out quad curve, and cuts each step to an int before
 * rewriting the label.
 */
namespace Game {
	using Common;
	using UnityEngine;
	using UnityEngine.UI;

	internal class CommandPointsDisplay : MonoBehaviour {
		[SerializeField]
		private Text label;

		private void Awake () {
			// Assertions:
			Assertion.AssertNotNull(label);
		}

		public void UpdateDisplay (int cpAmount) {
			UpdateLabel(cpAmount);
		}

		public void AnimateDisplay (int from, int to, float duration) {
			LeanTween.value(gameObject, (float tweenValue) => {
				UpdateLabel((int)tweenValue);
			}, from, to, duration).setEase(LeanTweenType.easeOutQuad);
		}

		private void UpdateLabel (int amount) {
			label.text = "<a name=\"CommandPoints\"><quad class=\"commandpoints\"></a> " + TextUtils.AsCommaSeparated(amount);
		}
	}
}
