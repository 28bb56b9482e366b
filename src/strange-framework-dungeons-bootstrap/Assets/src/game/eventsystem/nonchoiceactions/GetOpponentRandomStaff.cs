/*
 * Event action that picks a random opponent staff member who is not of type CANDIDATE and can
 * execute actions, and stores that member's identifier in the event's string variable named by
 * result.OtherHolderName.
 */
using Common;
using UnityEngine;

namespace Game
{
	[Group("Staff")]
	internal class GetOpponentRandomStaff : EventNonChoiceAction
	{
		[EditorHint("Selection")]
		public NamedString result { get; set; }
		
		
		private IRandomNumberGenerator randomGenerator;
		
		
		public override void Execute(EventsSystemViewModel eventsSystem, EventData eventData)
		{
			// Resolved from Container on the first run, so Container must be set before Execute is
			// first called.
			if (randomGenerator == null)
			{
				randomGenerator = Container.Resolve<IRandomNumberGenerator>();
			}
			
			Assertion.AssertNotEmpty(result.OtherHolderName);
			
			CandidateViewModel opponent = eventsSystem.CurrentCandidate.Opponent;
			
			string staffId = null;
			int iterations = 0;
			while (string.IsNullOrEmpty(staffId))
			{
				// Draws with replacement, so the same member can come up repeatedly.
				int randomIndex = randomGenerator.Range(0, opponent.StaffList.Count);
				Assertion.Assert(randomIndex >= 0);
				
				StaffViewModel staff = opponent.StaffList[randomIndex];
				if (staff.Type != StaffType.CANDIDATE && staff.CanExecuteActions())
				{
					staffId = staff.Identifier;
				}
				
				iterations++;
				
				// After 1000 draws without a suitable member the assertion fires.
				if (iterations >= 1000)
				{
					Assertion.Assert(false, "No suitable staff found. Maybe all are disabled or terrorized.");
				}
			}
			
			NamedString variable = eventData.Variables.Strings.Get(result.OtherHolderName);
			Assertion.AssertNotNull(variable, "Variable not found in EventData: " + result.OtherHolderName);
			variable.Value = staffId;
		}
	}
}
