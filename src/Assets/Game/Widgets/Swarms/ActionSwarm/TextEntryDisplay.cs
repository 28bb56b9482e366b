/*
 * An action entry row that adds a label filled from the entry's Text parameter;
 * ScandalTextEntryDisplay and StaffTextEntryDisplay build on it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class TextEntryDisplay : ActionEntryDisplay
	{
		[SerializeField]
		private Text label;

		public override void Awake()
		{
			base.Awake();

			Assertion.AssertNotNull(label);
		}

		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);

			string text = entry.GetParameter("Text");

			label.text = text;
		}
	}
}
