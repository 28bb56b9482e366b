/*
 * One state of an Fsm. It keeps its actions in the order they were added and maps event ids to
 * destination states, and it forwards events to the machine that owns it.
 */
using System.Collections.Generic;

namespace Common.Fsm {
	public class FsmState {
		private readonly string name;
		private readonly Fsm owner;
		private readonly List<FsmAction> actions = new List<FsmAction>();
		private readonly Dictionary<string, FsmState> transitions = new Dictionary<string, FsmState>();

		public FsmState(string name, Fsm owner) {
			this.name = name;
			this.owner = owner;
		}

		public string GetName() {
			return this.name;
		}

		public void AddAction(FsmAction action) {
			// An action must have been constructed with this state as its owner, so that GetOwner
			// in its callbacks points back here.
			Assertion.Assert(action.GetOwner() == this, "Action added to a state that is not its owner: " + this.name);
			this.actions.Add(action);
		}

		internal IList<FsmAction> GetActions() {
			// Returns the live list, which Fsm iterates by index on entry, update and exit.
			return this.actions;
		}

		public void AddTransition(string eventId, FsmState destination) {
			// Each event id may lead to only one destination from this state.
			Assertion.Assert(!this.transitions.ContainsKey(eventId), "State " + this.name + " already has a transition for " + eventId);
			this.transitions[eventId] = destination;
		}

		public FsmState GetTransition(string eventId) {
			FsmState destination;
			this.transitions.TryGetValue(eventId, out destination);
			return destination;
		}

		public void SendEvent(string eventId) {
			// The event goes to the machine, so the transition used belongs to the current state,
			// which need not be this one.
			this.owner.SendEvent(eventId);
		}
	}
}
