/*
 * Event action that copies the current candidate's identifier into the event's string variable
 * named by result.OtherHolderName.
 */
using Common;

namespace Game
{
	[Group("Candidate")]
	internal class GetCandidateId : EventNonChoiceAction
	{
		[EditorHint("Selection")]
		public NamedString result { get; set; }
		
		
		public override void Execute(EventsSystemViewModel eventsSystem, EventData eventData)
		{
			NamedString variable = eventData.Variables.Strings.Get(result.OtherHolderName);
			variable.Value = eventsSystem.CurrentCandidate.Identifier;
		}
	}
}
