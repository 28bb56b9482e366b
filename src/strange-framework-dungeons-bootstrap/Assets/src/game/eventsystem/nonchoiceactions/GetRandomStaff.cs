/*
 * Event action that picks a random staff member of the current candidate who is not of type
 * CANDIDATE and can execute actions, and stores the identifier in the event's string variable
 * named by result.OtherHolderName. Unlike GetOpponentRandomStaff, it stops after 1000 draws with a
 * warning and keeps the last draw.
 */
using Common;
using UnityEngine;

namespace Game
{
	[Group("Staff")]
	public class GetRandomStaff : EventNonChoiceAction
	{
		[EditorHint("Selection")]
		public NamedString result { get; set; }
		
		
		private IRandomNumberGenerator randomGenerator;
		
		
		public override void Execute(EventsSystemViewModel eventsSystem, EventData eventData)
		{
			if (randomGenerator == null)
			{
				// Resolved from Container on the first run; Container must be set by then.
				randomGenerator = Container.Resolve<IRandomNumberGenerator>();
			}
			
			Assertion.AssertNotEmpty(result.OtherHolderName);
			
			CandidateViewModel candidate = eventsSystem.CurrentCandidate;
			
			string staffId = null;
			int iterations = 0;
			while (string.IsNullOrEmpty(staffId))
			{
				// Draws with replacement, so the same member can come up repeatedly.
				int randomIndex = randomGenerator.Range(0, candidate.StaffList.Count);
				Assertion.Assert(randomIndex >= 0);
				
				StaffViewModel staff = candidate.StaffList[randomIndex];
				if (staff.Type != StaffType.CANDIDATE && staff.CanExecuteActions())
				{
					staffId = staff.Identifier;
				}
				
				iterations++;
				
				// We can get into infinite loop here if one of the events
				// is never supposed to be presented...
				if (iterations >= 1000)
				{
					Debug.LogWarning("No suitable staff found. Maybe all are disabled or terrorized.");
					// The fallback keeps the last drawn member, who may be of type CANDIDATE or
					// unable to act.
					staffId = candidate.StaffList[randomIndex].Identifier;
					break;
				}
			}
			
			NamedString variable = eventData.Variables.Strings.Get(result.OtherHolderName);
			Assertion.AssertNotNull(variable, "Variable not found in EventData: " + result.OtherHolderName);
			variable.Value = staffId;
		}
	}
}
