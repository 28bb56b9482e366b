/*
 * A finite state machine of named states, each with ordered actions and event-driven transitions.
 * Start enters the first state. SendEvent looks up the current state's transition for an event
 * and, if one exists, exits the current state's actions and enters the destination's. Update runs
 * the current state's actions in order. Both entry and update stop going through the actions as
 * soon as one of them changes the state, so the remaining actions of a state that has been left
 * don't run.
 */
using System.Collections.Generic;

namespace Common.Fsm {
	// Update() (called once a frame by the owner) updates the current state's actions.
	public class Fsm {
		private readonly string name;
		private readonly Dictionary<string, FsmState> stateMap = new Dictionary<string, FsmState>();
		private FsmState currentState;

		public Fsm(string name) {
			this.name = name;
		}

		public FsmState AddState(string name) {
			// State names must be unique within the machine.
			Assertion.Assert(!this.stateMap.ContainsKey(name), "Fsm " + this.name + " already has a state " + name);
			FsmState state = new FsmState(name, this);
			this.stateMap[name] = state;
			return state;
		}

		private FsmState GetState(string stateName) {
			FsmState state;
			this.stateMap.TryGetValue(stateName, out state);
			return state;
		}

		public FsmState GetCurrentState() {
			return this.currentState;
		}

		public void Start(string stateName) {
			FsmState state = GetState(stateName);
			Assertion.AssertNotNull(state, "Fsm " + this.name + " state " + stateName);
			ChangeToState(state);
		}

		public void Update() {
			if(this.currentState == null) {
				return;
			}

			// The state is captured before the loop so that a transition made by an action can be
			// detected.
			FsmState state = this.currentState;
			IList<FsmAction> actions = state.GetActions();
			for(int i = 0; i < actions.Count; ++i) {
				actions[i].OnUpdate();
				if(this.currentState != state) {
					// an action moved the machine to another state
					return;
				}
			}
		}

		// An event the current state has no transition for is ignored.
		public void SendEvent(string eventId) {
			// Events sent before Start are dropped.
			if(this.currentState == null) {
				return;
			}

			FsmState destination = this.currentState.GetTransition(eventId);
			if(destination != null) {
				ChangeToState(destination);
			}
		}

		private void ChangeToState(FsmState state) {
			// The old state's actions all get OnExit before the new state becomes current, and
			// this also happens when the destination is the same state.
			ExitCurrentState();

			this.currentState = state;
			IList<FsmAction> actions = state.GetActions();
			for(int i = 0; i < actions.Count; ++i) {
				actions[i].OnEnter();
				if(this.currentState != state) {
					// an action moved the machine to another state
					return;
				}
			}
		}

		private void ExitCurrentState() {
			if(this.currentState == null) {
				return;
			}

			// Every action's OnExit runs, in the order the actions were added.
			IList<FsmAction> actions = this.currentState.GetActions();
			for(int i = 0; i < actions.Count; ++i) {
				actions[i].OnExit();
			}
		}
	}
}
