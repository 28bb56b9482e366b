/*
 * A Unity component that owns an Fsm, forwards state setup, start and events to it, and drives its
 * Update from Unity's frame update.
 */
using UnityEngine;

namespace Common.Fsm {
	// Updates its Fsm every frame.
	public class FsmComponent : MonoBehaviour {
		private Fsm fsm;

		public void Init(string fsmName) {
			this.fsm = new Fsm(fsmName);
		}

		public FsmState AddState(string stateName) {
			return this.fsm.AddState(stateName);
		}

		public void StartState(string stateName) {
			this.fsm.Start(stateName);
		}

		public void SendEvent(string eventId) {
			this.fsm.SendEvent(eventId);
		}

		public FsmState GetCurrentState() {
			return this.fsm.GetCurrentState();
		}

		private void Update() {
			// Before Init the machine doesn't exist, so frames are skipped.
			if(this.fsm != null) {
				this.fsm.Update();
			}
		}
	}
}
