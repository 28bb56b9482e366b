/*
 * An action entry row that shows the FundsRaised parameter as signed text, followed by inline
 * markup for a funds icon: a quad with class funds inside an anchor named Funds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class RaiseFundsEntryDisplay : ActionEntryDisplay
	{
		[SerializeField]
		private Text fundsLabel;

		private void Awake()
		{
			Assertion.AssertNotNull(fundsLabel);
		}

		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);

			int fundsRaised = entry.GetParameterAsInt("FundsRaised");

			fundsLabel.text = Common.TextUtils.AsSignedText(fundsRaised) +
				" <a name=\"Funds\"><quad class=\"funds\"></a>";
		}
	}
}
