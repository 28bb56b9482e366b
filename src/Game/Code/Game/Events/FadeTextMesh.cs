/*
 * FSM action that fades a tk2dTextMesh's alpha from alphaFrom to alphaTo over duration, timed by a
 * named time reference, then sends an optional event to its state. Init must be called before the
 * state is entered.
 */
using System;
using Common.Fsm.Action;
using Common.Fsm;
using Common.Signal;
using Common.Time;
using UnityEngine;

namespace Game
{
	public class FadeTextMesh : FsmActionAdapter
	{
		private string timeReferenceName;

		private tk2dTextMesh textMesh;
		private float alphaFrom;
		private float alphaTo;
		private float duration;
		private string finishEvent;

		private CountdownTimer timer;
		private Color color;

		public FadeTextMesh(FsmState owner, string timeReferenceName) : base(owner)
		{
			TimeReference timeReference = TimeReferencePool.GetInstance().Get (timeReferenceName);
			// OnEnter resets this timer to the configured duration before each fade.
			this.timer = new CountdownTimer(1F, timeReference);
		}

		public void Init(tk2dTextMesh textMesh, float alphaFrom, float alphaTo, float duration, string finishEvent)
		{
			this.textMesh = textMesh;
			this.alphaFrom = alphaFrom;
			this.alphaTo = alphaTo;
			this.duration = duration;
			this.finishEvent = finishEvent;
		}

		public override void OnEnter ()
		{
			this.color = this.textMesh.color;

			// A zero duration or equal start and end alpha skip the fade: the text is set to
			// alphaTo and the finish event is sent at once.
			if(Comparison.TolerantEquals(duration, 0F))
			{
				Finish();
				return;
			}

			if(Comparison.TolerantEquals(alphaFrom, alphaTo))
			{
				Finish();
				return;
			}

			timer.Reset (duration);
			color.a = alphaFrom;
			this.textMesh.color = color;
		}

		public override void OnUpdate ()
		{
			timer.Update ();

			if(timer.HasElapsed ())
			{
				Finish();
				return;
			}

			// Lerp gives alphaFrom + (alphaTo - alphaFrom) * ratio, e.g. 0 to 1 at ratio 0.25
			// gives 0.25; RGB stays as captured on enter.
			color.a = Mathf.Lerp (alphaFrom, alphaTo, timer.GetRatio());
			this.textMesh.color = color;
		}

		private void Finish()
		{
			color.a = this.alphaTo;
			this.textMesh.color = color;

			if(!string.IsNullOrEmpty(this.finishEvent))
			{
				GetOwner().SendEvent(this.finishEvent);
			}
		}
	}
}
