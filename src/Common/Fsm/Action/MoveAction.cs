/*
 * An FSM action that moves a transform in a straight line, interpolating by a countdown timer's
 * ratio on each update. Init must set the path before the state is entered. Entering snaps the
 * transform to the start and resets the timer. Once the time has elapsed, the transform is placed
 * exactly at the end and the finish event, if any, is sent to the owning state.
 */
using UnityEngine;

namespace Common.Fsm.Action {
	// Over a duration on a named time reference, then sends the finish event.
	public class MoveAction : FsmActionAdapter {
		private readonly CountdownTimer timer;

		private Transform transform;
		private Vector3 positionFrom;
		private Vector3 positionTo;
		private float duration;
		private string finishEvent;
		private Space space;

		public MoveAction(FsmState owner, string timeReferenceName) : base(owner) {
			// On each entry, the duration replaces the timer's starting length.
			this.timer = new CountdownTimer(1, timeReferenceName);
		}

		public void Init(Transform transform, Vector3 positionFrom, Vector3 positionTo, float duration, string finishEvent, Space space = Space.World) {
			this.transform = transform;
			this.positionFrom = positionFrom;
			this.positionTo = positionTo;
			this.duration = duration;
			this.finishEvent = finishEvent;
			this.space = space;
		}

		public override void OnEnter() {
			// A zero or negative duration skips the motion and jumps straight to the end.
			if(this.duration <= 0) {
				Finish();
				return;
			}
			this.timer.Reset(this.duration);
			SetPosition(this.positionFrom);
		}

		public override void OnUpdate() {
			this.timer.Update();
			if(this.timer.HasElapsed()) {
				Finish();
				return;
			}
			// Halfway through a 2-second move the ratio is 0.5, so going from (0,0,0) to (4,0,0)
			// gives (2,0,0).
			SetPosition(Vector3.Lerp(this.positionFrom, this.positionTo, this.timer.GetRatio()));
		}

		private void Finish() {
			SetPosition(this.positionTo);
			if(!string.IsNullOrEmpty(this.finishEvent)) {
				GetOwner().SendEvent(this.finishEvent);
			}
		}

		private void SetPosition(Vector3 position) {
			// Any space other than World writes the local position.
			if(this.space == Space.World) {
				this.transform.position = position;
			} else {
				this.transform.localPosition = position;
			}
		}
	}
}
