/*
 * An action entry row whose UpdateDisplay only calls the base, so it shows the same staff, action
 * and district as ActionEntryDisplay.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class CandidatesScandalsEntryDisplay : ActionEntryDisplay
	{
		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);
		}
	}
}
