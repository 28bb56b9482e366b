/*
 * Tracks whether an end-of-turn event is open, using a three-state cycle: NoEvent, then
 * EventOpened on OPEN, EventDone on CHOSEN, and back to NoEvent on TURN_ENDED.
 */
using UnityEngine;
using Common.Fsm;


namespace Game
{
	class EndTurnEventChecker 
	{
		const string NO_EVENT = "NoEvent";
		const string OPEN = "Open";
		const string CHOSEN = "Chosen";
		const string TURN_ENDED = "TurnEnded";
		FsmState eventOpened;

		Fsm fsm = new Fsm("EndTurnEventChecker");

		public EndTurnEventChecker()
		{
			this.PrepareFsm();
		}

		private void PrepareFsm()
		{
			var noEvent = fsm.AddState(NO_EVENT);
			eventOpened = fsm.AddState(name: "EventOpened");
			var eventDone = fsm.AddState(name: "EventDone");

			noEvent.AddTransition(OPEN, eventOpened);
			eventOpened.AddTransition(CHOSEN, eventDone);
			eventDone.AddTransition(TURN_ENDED, noEvent);

			// The machine starts in NoEvent once its states and transitions exist.
			this.Restart();
		}

		public void NotifyEventOpened()
		{
			this.fsm.SendEvent(OPEN);
		}

		public void NotifyEventChoiceChosen()
		{
			this.fsm.SendEvent(CHOSEN);
		}

		public void NotifyTurnEnded()
		{
			this.fsm.SendEvent(TURN_ENDED);
		}
		public bool HasOpenedEvent
		{
			// True only between opening an event and choosing its option.
			get { return this.fsm.GetCurrentState() == this.eventOpened; }
		}
		public void Restart()
		{
			this.fsm.Start(NO_EVENT);
		}
	}
}
