// Stand-in for Unity (UnityEngine): YieldInstruction, Coroutine and WaitForSeconds. HostLoop steps the coroutines once a frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction {
	}

	// Waits the given number of seconds of scaled time (Time.time).
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool finished;
		// What the coroutine waits for: a frame number, a time, or another coroutine.
		int readyFrame;
		double readyTime;
		Coroutine waitingOn;
		Coroutine waiter;

		Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine(owner, routine);
			HostLoop.Coroutines.Add(c);
			c.Step();
			return c;
		}

		internal bool Ready {
			get { return !finished && waitingOn == null && Time.frameCount >= readyFrame && Time.Reached(readyTime); }
		}

		// Runs the routine up to its next yield. A yielded IEnumerator is started as a nested coroutine at once
		// (as Unity does); when it is already over, this one goes on without waiting.
		internal void Step() {
			while (!finished) {
				bool more;
				try {
					more = routine.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					more = false;
				}
				if (!more) {
					Finish();
					return;
				}
				object y = routine.Current;
				Coroutine child = y as Coroutine;
				if (y is IEnumerator) child = Start(owner, (IEnumerator)y);
				if (child != null) {
					if (child.finished) continue;
					waitingOn = child;
					child.waiter = this;
					return;
				}
				WaitForSeconds wait = y as WaitForSeconds;
				readyTime = wait != null ? Time.exactTime + wait.seconds : 0.0;
				readyFrame = Time.frameCount + 1;
				return;
			}
		}

		void Finish() {
			finished = true;
			HostLoop.Coroutines.Remove(this);
			Coroutine w = waiter;
			waiter = null;
			if (w != null && !w.finished && w.waitingOn == this) {
				w.waitingOn = null;
				w.Step();
			}
		}

		internal void Stop() {
			finished = true;
			waiter = null;
			HostLoop.Coroutines.Remove(this);
		}
	}
}
