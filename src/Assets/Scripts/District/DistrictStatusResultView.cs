/*
 * Short-lived result card showing a staff avatar, action text, district icon and status text. Init
 * fills the card and starts a two-state FSM. That FSM waits waitBeforeKillDuration seconds on the
 * "WorldTime" timer, then moves to Done, which calls Kill on the attached SwarmItem. Update drives
 * the FSM every frame.
 */
using Common.Fsm;
using Common.Fsm.Action;
using Common.Query;
using UnityEngine;
using UnityEngine.UI;
using Candlelight.UI;

namespace Game {
public class DistrictStatusResultView : MonoBehaviour {

   private const string WAIT_BEFORE_KILL = "WaitBeforeKill";
   private const string FINISHED = "Finished";

   [SerializeField] private IconDisplay staffDisplay;
   [SerializeField] private Text actionText;
   [SerializeField] private Image districtIcon;
   [SerializeField] private HyperText statusLabel;
   /// <summary>
   /// Read when the FSM is built in Awake, so changing it afterwards does not alter the wait.
   /// </summary>
   [SerializeField] private float waitBeforeKillDuration = 3f;

   private Fsm fsm;
   private SwarmItem swarm;

   private void Awake() {
      Assertion.AssertNotNull(staffDisplay);
      Assertion.AssertNotNull(actionText);
      Assertion.AssertNotNull(districtIcon);
      Assertion.AssertNotNull(statusLabel);
      swarm = GetComponent<SwarmItem>();
      Assertion.AssertNotNull(swarm);

      PrepareFsm();
   }

   public void Init(
      string districtId,   
      string statusText,
      string actionText,
      string characterAvatar
   ) {
      staffDisplay.UpdateDisplay(characterAvatar);
      this.actionText.text = actionText;
      districtIcon.sprite = SpritePool.ResolveSprite("GetSmallDistrictIconSprite", districtId);
      statusLabel.text = statusText;

      // Every Init restarts the wait from the beginning.
      fsm.Start(WAIT_BEFORE_KILL);
   }

   private void PrepareFsm() {
      fsm = new Fsm(gameObject.name + ".StaffStatisResultView");
      FsmState waitBeforeKillState = fsm.AddState(WAIT_BEFORE_KILL);
      FsmState doneState = fsm.AddState("Done");

      TimedWaitAction waitBeforeKillTiming = new TimedWaitAction(waitBeforeKillState, "WorldTime", FINISHED);
      waitBeforeKillTiming.Init(waitBeforeKillDuration);
      waitBeforeKillState.AddAction(waitBeforeKillTiming);

      // Done has no outgoing transitions, so reaching it ends the card's life by killing the swarm
      // item.
      doneState.AddAction(new FsmDelegateAction(doneState, (owner) => {
         swarm.Kill();
      }));
      waitBeforeKillState.AddTransition(FINISHED, doneState);
   }

   private void Update() {
      fsm.Update();
   }
}
}
