/*
 * A short-lived result card. Init fills the actor icon, action text, candidate avatar and status
 * text, then starts a small state machine. The wait state raises Finished after
 * waitBeforeKillDuration on the WorldTime timer, which moves the machine to Done, and Done kills
 * the pooled SwarmItem. Awake builds the machine and Update drives it each frame, so Init must
 * come after Awake.
 */
namespace Game {
	using Common;
	using Common.Fsm;
	using Common.Fsm.Action;
	using UnityEngine;
	using UnityEngine.UI;

	internal class CandidateStatusResultView : MonoBehaviour {
		private const string WAIT_BEFORE_KILL = "WaitBeforeKill";
		private const string FINISHED = "Finished";

		[SerializeField]
		private IconDisplay actorDisplay;

		[SerializeField]
		private Text actionText;

		[SerializeField]
		private CandidateAvatarDisplay candidateDisplay;

		[SerializeField]
		private Text statusText;

		[SerializeField]
		private float waitBeforeKillDuration = 3f;

		private Fsm fsm;
		private SwarmItem swarm;

		private void Awake () {
			// Assertions:
			Assertion.AssertNotNull(actorDisplay);
			Assertion.AssertNotNull(actionText);
			Assertion.AssertNotNull(candidateDisplay);
			Assertion.AssertNotNull(statusText);
			swarm = GetComponent<SwarmItem>();
			// The Done state hands the object back through this SwarmItem, so the item must be on
			// the same object.
			Assertion.AssertNotNull(swarm);

			PrepareFsm();
		}

		public void Init (string actorAvatar, string actionText, CandidateViewModel candidate, string statusText) {
			actorDisplay.UpdateDisplay(actorAvatar);
			this.actionText.text = actionText;
			candidateDisplay.UpdateDisplay(candidate);
			this.statusText.text = statusText;

			fsm.Start(WAIT_BEFORE_KILL);
		}

		private void PrepareFsm () {
			fsm = new Fsm(gameObject.name + ".StaffStatisResultView");

			FsmState waitBeforeKill = fsm.AddState(WAIT_BEFORE_KILL);
			FsmState done = fsm.AddState("Done");

			var waitBeforeKillStateAction = new TimedWaitAction(waitBeforeKill, "WorldTime", FINISHED);
			waitBeforeKillStateAction.Init(this.waitBeforeKillDuration);
			waitBeforeKill.AddAction(waitBeforeKillStateAction);

			done.AddAction(new FsmDelegateAction(done, (FsmState owner) => {
				swarm.Kill();
			}));

			waitBeforeKill.AddTransition(FINISHED, done);
		}

		private void Update () {
			fsm.Update();
		}
	}
}
