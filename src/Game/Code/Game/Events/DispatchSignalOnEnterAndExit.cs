/*
 * FSM action that dispatches one signal when its state is entered and another when it is left;
 * either may be null, but the constructor asserts that at least one is given.
 */
using Common.Signal;
using Common.Fsm;
using Common.Fsm.Action;

namespace Game
{
	public class DispatchSignalOnEnterAndExit : FsmActionAdapter
	{
		private readonly Signal onEnterSignal;
		private readonly Signal onExitSignal;

		public DispatchSignalOnEnterAndExit(FsmState owner, Signal onEnterSignal, Signal onExitSignal) : base(owner)
		{
			this.onEnterSignal = onEnterSignal;
			this.onExitSignal = onExitSignal;

			Assertion.Assert (!(this.onEnterSignal == null && this.onExitSignal == null));
		}

		public override void OnEnter ()
		{
			if(this.onEnterSignal != null)
			{
				this.onEnterSignal.Dispatch();
			}
		}

		public override void OnExit ()
		{
			if(this.onExitSignal != null)
			{
				this.onExitSignal.Dispatch();
			}
		}
	}
}
