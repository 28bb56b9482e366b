/*
 * A pop-up that animates a patron's relationship change after a gift, then removes itself. Init
 * fills the staff and patron avatars, the action text and a liked/disliked message, sets the bar
 * to valueFrom and starts the state machine built in Awake. AnimateBar moves the bar and effect
 * text from valueFrom to valueTo over barDuration on the named time reference. WaitBeforeKill then
 * pauses for waitBeforeKillDuration, and Done closes the hover text and kills the SwarmItem.
 * Update drives the machine every frame, and FINISHED moves each stage on. Awake must run before
 * Init, because Init uses fsm.
 */
using System;
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	public class KapitanRelationshipResultView : MonoBehaviour
	{
		[SerializeField]
		private IconDisplay staffDisplay;

		[SerializeField]
		private Text actionText;

		[SerializeField]
		private KapitanRelationshipDisplay kapitanRelationshipDisplay;

		[SerializeField]
		private IconDisplay patronDisplay;

		[SerializeField]
		private Text effectLabel;

		[SerializeField]
		private string timeReferenceName = "WorldTime";
		
		[SerializeField]
		private float barDuration = 3.0f;

		[SerializeField]
		private float waitBeforeKillDuration = 3.0f;

		private Fsm fsm;
		private CountdownTimer timer;
		private SwarmItem swarm;
		private PatronViewModel patron;

		private int valueFrom;
		private int valueTo;

		private const string ANIMATE_BAR = "AnimateBar";
		private const string FINISHED = "Finished";
		
		private void Awake()
		{
			Assertion.AssertNotNull(staffDisplay);
			Assertion.AssertNotNull(actionText);
			Assertion.AssertNotNull(kapitanRelationshipDisplay);
			Assertion.AssertNotNull(effectLabel);
			Assertion.AssertNotNull(patronDisplay);

			swarm = GetComponent<SwarmItem>();
			Assertion.AssertNotNull(swarm);

			// The initial duration of 1 is replaced by barDuration each time AnimateBar begins.
			timer = new CountdownTimer(1, timeReferenceName);

			PrepareFsm();
		}

		public void Init(int valueFrom, int valueTo, CandidateViewModel candidatePerspective, PatronViewModel patron, string text, string staffAvatar)
		{
			staffDisplay.UpdateDisplay(staffAvatar);
			actionText.text = text;
			
			this.patron = patron;

			kapitanRelationshipDisplay.ChangePerspective(candidatePerspective);
			kapitanRelationshipDisplay.UpdateValue(valueFrom);

			patronDisplay.UpdateDisplay(patron.AvatarId);
			
			this.valueFrom = valueFrom;
			this.valueTo = valueTo;
			
			// An unchanged value means the gift had no effect. This message shows only until
			// UpdateBar first runs and overwrites effectLabel.
			if (valueFrom == this.valueTo)
			{
				effectLabel.text = string.Format("{0} didn't like the gift.", patron.LocalizedName);
			}
			else
			{
				effectLabel.text = string.Format("{0} liked the gift!", patron.LocalizedName);
			}
			
			fsm.Start(ANIMATE_BAR);
		}

		private void PrepareFsm()
		{
			fsm = new Fsm(gameObject.name + ".KapitanRelationshipResultView");

			FsmState animateBar = fsm.AddState(ANIMATE_BAR);
			FsmState waitBeforeKill = fsm.AddState("WaitBeforeKill");
			FsmState done = fsm.AddState("Done");

			// Resetting the timer and bar when AnimateBar begins lets a reused view replay the
			// animation from valueFrom. UpdateBar handles each frame.
			animateBar.AddAction(new FsmDelegateAction
			(
				animateBar, 
				delegate { 
					timer.Reset(barDuration);
					kapitanRelationshipDisplay.UpdateValue(valueFrom);
				}, 
				UpdateBar, 
				null
			));
			
			// After waitBeforeKillDuration on the same time reference, this action sends FINISHED,
			// which leads to Done.
			TimedWaitAction timedWaitAction = new TimedWaitAction(waitBeforeKill, timeReferenceName, FINISHED);
			timedWaitAction.Init(waitBeforeKillDuration);
			waitBeforeKill.AddAction(timedWaitAction);
			
			done.AddAction(new FsmDelegateAction
			(
				done,
				delegate {
					GameSignals.CLOSE_HOVER_TEXT.Dispatch();
					swarm.Kill(); 
				}
			));
			
			// Done has no outgoing transition, so it is the final state.
			animateBar.AddTransition(FINISHED, waitBeforeKill);
			waitBeforeKill.AddTransition(FINISHED, done);
		}

		private void UpdateBar(FsmState owner)
		{
			timer.Update ();
			
			if (timer.HasElapsed())
			{
				// The exact valueTo is set on completion, because the truncated interpolation can
				// stop one short of it.
				kapitanRelationshipDisplay.UpdateValue(valueTo);
				effectLabel.text = PatronUtils.ResolveEffectText (patron.Type, valueTo);

				owner.SendEvent(FINISHED);
			}
			else
			{
				// Example: from 20 to 60 at ratio 0.25, Lerp gives 30. The int cast truncates
				// fractions, and Mathf.Lerp clamps the ratio to [0, 1].
				int value = (int)Mathf.Lerp(valueFrom, valueTo, timer.GetRatio());
				kapitanRelationshipDisplay.UpdateValue(value);
				effectLabel.text = PatronUtils.ResolveEffectText (patron.Type, value);
			}
		}
		
		private void Update()
		{
			fsm.Update();
		}
	}
}
