
/*
 * An FSM action that only waits. On entry it resets a countdown timer to the wait time given to
 * Init, and once the timer elapses during updates it sends the finish event to its owning state.
 */
namespace Common.Fsm.Action {
	// Waits on a named time reference after the state is entered, then sends the finish event.
	public class TimedWaitAction : FsmActionAdapter {
		private readonly CountdownTimer timer;
		private readonly string finishEvent;
		private float waitTime;

		public TimedWaitAction(FsmState owner, string timeReferenceName, string finishEvent) : base(owner) {
			this.timer = new CountdownTimer(1, timeReferenceName);
			this.finishEvent = finishEvent;
		}

		public TimedWaitAction Init(float waitTime) {
			this.waitTime = waitTime;
			return this;
		}

		public override void OnEnter() {
			// A zero or negative wait sends the event straight away on entry.
			if(this.waitTime <= 0) {
				Finish();
				return;
			}
			this.timer.Reset(this.waitTime);
		}

		public override void OnUpdate() {
			this.timer.Update();
			// Nothing stops the timer after it elapses, so the event is sent again on each later
			// update while this state stays current.
			if(this.timer.HasElapsed()) {
				Finish();
			}
		}

		private void Finish() {
			if(!string.IsNullOrEmpty(this.finishEvent)) {
				GetOwner().SendEvent(this.finishEvent);
			}
		}
	}
}
