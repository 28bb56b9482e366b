/*
 * Event action that stores the identifier of the opponent's staff entry from GetCandidateStaff in
 * the event's string variable named by result.OtherHolderName; that entry must exist.
 */
using Common;
using UnityEngine.UI;

namespace Game
{
	[Group("Staff")]
	internal class GetOpponentCandidateStaffId : EventNonChoiceAction
	{
		[EditorHint("Selection")]
		public NamedString result { get; set; }
		
		
		public override void Execute(EventsSystemViewModel eventsSystem, EventData eventData)
		{
			StaffViewModel staff = eventsSystem.CurrentCandidate.Opponent.GetCandidateStaff();
			Assertion.AssertNotNull(staff);
			
			NamedString variable = eventData.Variables.Strings.Get(result.OtherHolderName);
			variable.Value = staff.Identifier;
		}
	}
}
