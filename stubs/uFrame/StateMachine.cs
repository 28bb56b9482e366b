// Stand-in for uFrame (MVVM framework): the state machines of view models (Invert.StateMachine). A StateMachine is the
// view-model property holding the current State; triggers move it along the transitions the generated Compose adds.
using System;
using System.Collections.Generic;

namespace Invert.StateMachine {
	public class StateMachine : P<State> {
		readonly List<State> states = new List<State>();

		public StateMachine(ViewModel owner, string propertyName) : base(owner, propertyName) {
			Compose(states);
			Value = StartState;
		}

		// The state the machine starts in (generated code returns its first state).
		public virtual State StartState { get { return null; } }

		// Generated code sets up each state's transitions and triggers and adds the states.
		public virtual void Compose(List<State> states) { }

		// Goes straight to the state of that name (used when loading).
		public void SetState(string stateName) {
			foreach (State state in states) {
				if (state.Name == stateName) {
					Value = state;
					return;
				}
			}
			throw new ArgumentException("No state named " + stateName);
		}

		// Leaves the current state for the transition's target.
		internal void Transition(StateTransition transition) {
			if (transition == null || transition.To == null) return;
			Value = transition.To;
		}

		// The current state follows the trigger if it has a transition for it.
		internal void Trigger(StateMachineTrigger trigger) {
			State current = Value;
			if (current == null) return;
			current.Trigger(trigger);
		}
	}

	public abstract class State {
		readonly Dictionary<StateMachineTrigger, StateTransition> triggers = new Dictionary<StateMachineTrigger, StateTransition>();

		public abstract string Name { get; }

		public StateMachine StateMachine { get; set; }

		public void AddTrigger(StateMachineTrigger trigger, StateTransition transition) {
			triggers[trigger] = transition;
		}

		// Follows the transition tied to the trigger, if any.
		internal void Trigger(StateMachineTrigger trigger) {
			StateTransition transition;
			if (triggers.TryGetValue(trigger, out transition)) Transition(transition);
		}

		protected void Transition(StateTransition transition) {
			StateMachine.Transition(transition);
		}
	}

	public class StateTransition {
		public StateTransition(string name, State from, State to) {
			Name = name;
			From = from;
			To = to;
		}
		public string Name { get; private set; }
		public State From { get; private set; }
		public State To { get; private set; }
	}

	// A named event of a state machine, handed to the current state when fired; AddComputer makes a bool property fire
	// it each time that property changes to true.
	public class StateMachineTrigger {
		public StateMachineTrigger(StateMachine stateMachine, string name) {
			StateMachine = stateMachine;
			Name = name;
		}
		public StateMachine StateMachine { get; private set; }
		public string Name { get; private set; }

		void Fire() { StateMachine.Trigger(this); }

		public void AddComputer(IObservableProperty computer) {
			computer.SubscribeObject(value => {
				if (value is bool && (bool)value) Fire();
			});
		}
	}
}
