/*
 * Shows a funds amount after an icon markup prefix. UpdateDisplay writes the amount at once.
 * AnimateDisplay uses LeanTween to move from one value to the other over the duration with an
 * ease-out curve, and casts each step to an int before rewriting the label.
 */
namespace Game {
	using Common;
	using UnityEngine;
	using UnityEngine.UI;

	internal class FundsDisplay : MonoBehaviour {
		[SerializeField]
		private Text fundsLabel;

		private void Awake () {
			// Assertions:
			Assertion.AssertNotNull(fundsLabel);
		}

		public void UpdateDisplay (int fundsAmount) {
			UpdateLabel(fundsAmount);
		}

		public void AnimateDisplay (int from, int to, float duration) {
			LeanTween.value(gameObject, (float tweenValue) => {
				UpdateLabel((int)tweenValue);
			}, from, to, duration).setEase(LeanTweenType.easeOutQuad);
		}

		private void UpdateLabel (int fundsAmount) {
			fundsLabel.text = "<a name=\"Funds\"><quad class=\"funds\"></a> " + TextUtils.AsCommaSeparated(fundsAmount);
		}
	}
}
