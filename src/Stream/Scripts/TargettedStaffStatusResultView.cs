/*
 * Shows a short-lived result entry for an action one party took on another. Init sets the actor
 * and target icons and the action and status texts, then starts a state machine. The machine waits
 * waitBeforeKillDuration on the "WorldTime" timer before killing the pooled item. It is built once
 * in Awake and advanced every frame in Update.
 */
using UnityEngine;
using UnityEngine.UI;

using Common.Fsm;
using Common.Fsm.Action;

namespace Game {

    internal class TargettedStaffStatusResultView : MonoBehaviour {

        [SerializeField]
        private IconDisplay actorDisplay;

        [SerializeField]
        private Text actionText;

        [SerializeField]
        private IconDisplay targetDisplay;

        [SerializeField]
        private Text statusText;

        /// <summary>
        /// Read only when the machine is built, so later changes do not affect the wait.
        /// </summary>
        [SerializeField]
        private float waitBeforeKillDuration = 3f;

        private Fsm fsm;

        private SwarmItem swarm;

        private const string WAIT_BEFORE_KILL = "WaitBeforeKill";
        private const string FINISHED = "Finished";

        private void Awake() {
            Assertion.AssertNotNull(actorDisplay);
            Assertion.AssertNotNull(actionText);
            Assertion.AssertNotNull(targetDisplay);
            Assertion.AssertNotNull(statusText);

            swarm = GetComponent<SwarmItem>();
            Assertion.AssertNotNull(swarm);

            PrepareFsm();
        }

        /// <summary>
        /// The parameters share names with the fields, so the fields are reached through this.
        /// </summary>
        public void Init(string actorAvatar, string actionText, string targetAvatar, string statusText) {
            actorDisplay.UpdateDisplay(actorAvatar);
            this.actionText.text = actionText;
            targetDisplay.UpdateDisplay(targetAvatar);
            this.statusText.text = statusText;

            fsm.Start(WAIT_BEFORE_KILL);
        }

        private void PrepareFsm() {
            fsm = new Fsm(gameObject.name + ".StaffStatisResultView");

            FsmState waitBeforeKillState = fsm.AddState(WAIT_BEFORE_KILL);
            FsmState doneState = fsm.AddState("Done");

            TimedWaitAction waitAction = new TimedWaitAction(waitBeforeKillState, "WorldTime", FINISHED);
            waitAction.Init(waitBeforeKillDuration);
            waitBeforeKillState.AddAction(waitAction);

            doneState.AddAction(new FsmDelegateAction(doneState, delegate(FsmState owner) {
                swarm.Kill();
            }));

            // The wait action's Finished event is the only transition defined out of the wait
            // state.
            waitBeforeKillState.AddTransition(FINISHED, doneState);
        }

        private void Update() {
            fsm.Update();
        }

    }

}
