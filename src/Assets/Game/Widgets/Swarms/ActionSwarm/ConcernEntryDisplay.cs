/*
 * An action entry row that adds a concern icon, the concern's value and its change, read from the
 * entry's ConcernName, Value and ConcernChange parameters.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class ConcernEntryDisplay : ActionEntryDisplay
	{
		[SerializeField]
		private ConcernIconDisplay concernDisplay;
		[SerializeField]
		private Text valueLabel;
		[SerializeField]
		private Text changeLabel;

		private void Awake()
		{
			Assertion.AssertNotNull(concernDisplay);
			Assertion.AssertNotNull(valueLabel);
			Assertion.AssertNotNull(changeLabel);
		}

		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);

			string concernName = entry.GetParameter("ConcernName");

			concernDisplay.UpdateDisplay(concernName);

			// Value is shown as a plain number, while ConcernChange goes through AsSignedText so
			// the label carries its sign.
			int value = entry.GetParameterAsInt("Value");

			valueLabel.text = value.ToString();

			int concernChange = entry.GetParameterAsInt("ConcernChange");

			changeLabel.text = Common.TextUtils.AsSignedText(concernChange);
		}
	}
}
