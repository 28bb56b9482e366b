/*
 * An FSM action that moves a RectTransform's anchored position between two points over a duration,
 * timed by a countdown timer on the named time reference. Init sets the path before entry.
 * Entering resets the timer and snaps to the start, and each update interpolates. After the time
 * elapses, the end point is set exactly and the finish event, if given, goes to the owning state.
 */
using UnityEngine;

namespace Common.Fsm.Action {
	// Over a duration on a named time reference, then sends the finish event.
	public class MoveRectTransformByDuration : FsmActionAdapter {
		private readonly CountdownTimer timer;

		private RectTransform rectTransform;
		private Vector2 positionFrom;
		private Vector2 positionTo;
		private float duration;
		private string finishEvent;

		public MoveRectTransformByDuration(FsmState owner, string timeReferenceName) : base(owner) {
			this.timer = new CountdownTimer(1, timeReferenceName);
		}

		public void Init(RectTransform rectTransform, Vector2 positionFrom, Vector2 positionTo, float duration, string finishEvent) {
			this.rectTransform = rectTransform;
			this.positionFrom = positionFrom;
			this.positionTo = positionTo;
			this.duration = duration;
			this.finishEvent = finishEvent;
		}

		public override void OnEnter() {
			// A zero or negative duration skips the motion and finishes on entry.
			if(this.duration <= 0) {
				Finish();
				return;
			}
			this.timer.Reset(this.duration);
			this.rectTransform.anchoredPosition = this.positionFrom;
		}

		public override void OnUpdate() {
			this.timer.Update();
			if(this.timer.HasElapsed()) {
				Finish();
				return;
			}
			float ratio = this.timer.GetRatio();
			// Interpolates each axis linearly: with ratio 0.25, going from (0,100) to (40,0) gives
			// (10,75).
			this.rectTransform.anchoredPosition = new Vector2(
				this.positionFrom.x + (this.positionTo.x - this.positionFrom.x) * ratio,
				this.positionFrom.y + (this.positionTo.y - this.positionFrom.y) * ratio);
		}

		private void Finish() {
			// Setting the end point exactly means the move ends on the target even though the last
			// interpolated ratio was below 1.
			this.rectTransform.anchoredPosition = this.positionTo;
			if(!string.IsNullOrEmpty(this.finishEvent)) {
				GetOwner().SendEvent(this.finishEvent);
			}
		}
	}
}
