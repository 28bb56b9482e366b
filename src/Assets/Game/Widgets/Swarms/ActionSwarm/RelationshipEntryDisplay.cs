/*
 * An action entry row for a patron relationship that an action changed. The patron tab is filled
 * from the PatronType, AvatarId and CurrentValue parameters, and the label shows
 * RelationshipChange as signed text with an inline patron icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class RelationshipEntryDisplay : ActionEntryDisplay
	{
		[SerializeField]
		private PatronTab patronDisplay;
		[SerializeField]
		private Text changeLabel;

		public override void Awake()
		{
			// Calls the base first so the base's required fields are checked as well.
			base.Awake();

			Assertion.AssertNotNull(patronDisplay);
			Assertion.AssertNotNull(changeLabel);
		}

		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);

			PatronType patronType = PatronViewModel.Convert(entry.GetParameter("PatronType"));
			string avatarId = entry.GetParameter("AvatarId");
			int relationshipValue = entry.GetParameterAsInt("CurrentValue");

			patronDisplay.UpdateDisplay(patronType, avatarId, relationshipValue, true);

			int relationshipChange = entry.GetParameterAsInt("RelationshipChange");

			changeLabel.text = Common.TextUtils.AsSignedText(relationshipChange) +
				" <a name=\"PatronRelationship\"><quad class=\"patron\"></a>";
		}
	}
}
