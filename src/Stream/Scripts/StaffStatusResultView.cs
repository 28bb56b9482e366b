/*
 * Shows a short-lived staff status entry. Init fills the icon, text and optional district display,
 * then starts a two-state machine. The machine waits waitBeforeKillDuration on the "WorldTime"
 * timer and then kills the pooled item. It is built once in Awake and ticked every frame in
 * Update, so Init must come after Awake.
 */
using UnityEngine;
using UnityEngine.UI;

using Candlelight.UI;

using Common.Fsm;
using Common.Fsm.Action;

namespace Game {

    public class StaffStatusResultView : MonoBehaviour {

        [SerializeField]
        private Image staffIcon;

        [SerializeField]
        private HyperText statusLabel;

        [SerializeField]
        private DistrictSmallIconDisplay districtDisplay;

        /// <summary>
        /// Read once when the machine is built in Awake, so changing it later does not alter the
        /// wait.
        /// </summary>
        [SerializeField]
        private float waitBeforeKillDuration = 3f;

        private Fsm fsm;

        private SwarmItem swarm;

        private const string WAIT_BEFORE_KILL = "WaitBeforeKill";
        private const string FINISHED = "Finished";
        
        private void Awake() {
            Assertion.AssertNotNull(staffIcon);
            Assertion.AssertNotNull(statusLabel);

            swarm = GetComponent<SwarmItem>();
            Assertion.AssertNotNull(swarm);

            PrepareFsm( );
        }

        public void Init(string staffAvatar, string statusText, string districtId) {
            staffIcon.sprite = SpritePool.ResolveSprite("GetSmallCharacterAvatarSprite", staffAvatar);

            statusLabel.text = statusText;

            if (districtDisplay != null) {
                districtDisplay.UpdateDisplay(districtId);
            }

            // Each Init starts the machine in the wait state; when the wait finishes, the Finished
            // event moves it to Done.
            fsm.Start(WAIT_BEFORE_KILL);
        }

        private void PrepareFsm() {
            fsm = new Fsm(gameObject.name + ".StaffStatisResultView");

            FsmState waitBeforeKillState = fsm.AddState(WAIT_BEFORE_KILL);
            FsmState doneState = fsm.AddState("Done");

            TimedWaitAction waitAction = new TimedWaitAction(waitBeforeKillState, "WorldTime", FINISHED);
            waitAction.Init(waitBeforeKillDuration);
            waitBeforeKillState.AddAction(waitAction);

            // The Done state's only action kills the swarm item.
            doneState.AddAction(new FsmDelegateAction(doneState, delegate(FsmState owner) {
                swarm.Kill();
            }));

            waitBeforeKillState.AddTransition(FINISHED, doneState);
        }

        
        private void Update() {
            fsm.Update();
        }

    }

}
