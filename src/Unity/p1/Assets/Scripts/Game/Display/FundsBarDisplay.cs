/*
 * Fills a slider and a text label with funds figures, either from raw available and limit values
 * or from a district and candidate through RaiseFundsController and RaiseFundsView.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game {
	public class FundsBarDisplay : MonoBehaviour {
		private const float MAX_SIZE = 180f;

		[SerializeField]
		private Slider bar;

		[SerializeField]
		private Text valueLabel;
		
		void Awake() {
			Assertion.AssertNotNull(bar);
			Assertion.AssertNotNull(valueLabel);
		}

		public void UpdateDisplay(int available, int limit) {
			float rate = 0;
			// A limit of zero or less leaves the bar empty instead of dividing by zero; for
			// example, 250 available of 1000 gives a fill of 0.25.
			if (limit > 0) {
				rate = (float) available / limit;
			}
			
			bar.value = rate;
			valueLabel.text = "<a name=\"Funds\"><quad class=\"funds\"></a> " + TextUtils.AsCommaSeparated(available) + " / " + TextUtils.AsCommaSeparated(limit);
		}

		public void UpdateDisplay(DistrictViewModel district, CandidateViewModel candidate) {
			float rate = 0;
			// Same zero-limit guard, but here the label shows the expected funds text from
			// RaiseFundsView rather than the available / limit pair.
			if (RaiseFundsController.ResolveFundsLimit(district, candidate) > 0) {
				rate = (float) RaiseFundsController.ResolveFundsAvailable(district, candidate) / RaiseFundsController.ResolveFundsLimit(district, candidate);
			}
			
			bar.value = rate;
			valueLabel.text = RaiseFundsView.ResolveExpectedFundsText(district, candidate, null) + " <a name=\"Funds\"><quad class=\"funds\"></a>";
		}
	}
}
