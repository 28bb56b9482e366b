/*
 * Runs a two-state machine that switches a sprite animator between an idle clip and a main clip,
 * with Play and Stop sending the transition events and Update driving the machine each frame.
 */
using UnityEngine;
using Common.Fsm;

namespace Game {
	public class DistrictStructure : MonoBehaviour {
		[SerializeField]
		private tk2dSpriteAnimator spriteAnimator;

		[SerializeField]
		private string clipName;

		[SerializeField]
		private string idleClipName;

		private Fsm fsm;
		private tk2dSpriteAnimationClip clip;
		private tk2dSpriteAnimationClip idleClip;

		private const string IDLE = "Idle";
		private const string PLAY = "Play";
		private const string STOP = "Stop";

		private FsmState idle;
		private FsmState animating;

		void Awake() {
			Assertion.AssertNotNull(spriteAnimator);
			Assertion.AssertNotEmpty(clipName);
			Assertion.AssertNotEmpty(idleClipName);
			
			clip = spriteAnimator.GetClipByName(clipName);
			Assertion.AssertNotNull(clip);
			
			idleClip = spriteAnimator.GetClipByName(idleClipName);
			Assertion.AssertNotNull(idleClip);
			
			PrepareFsm();
		}

		private void PrepareFsm() {
			// The machine is named after the game object so each structure's instance can be told
			// apart.
			fsm = new Fsm(name + ".DistrictStructure");
			
			idle = fsm.AddState(IDLE);

			animating = fsm.AddState("Animating");
			// The idle state's action plays the idle clip and the animating state's action plays
			// the main clip.
			idle.AddAction(new FsmDelegateAction(idle, (FsmState owner) => {
				spriteAnimator.Play(idleClip);
			}));
			animating.AddAction(new FsmDelegateAction(animating, (FsmState owner) => {
				spriteAnimator.Play(clip);
			}));
			
			// Only two transitions exist: PLAY from idle to animating and STOP from animating back
			// to idle.
			idle.AddTransition(PLAY, animating);
			animating.AddTransition(STOP, idle);
			
			// Starts in idle, so IsAnimating is false until Play is called.
			fsm.Start(IDLE);
		}

		void Update() {
			fsm.Update();
		}

		public void Play() {
			// Events are sent only from the state that accepts them, so repeated Play or Stop
			// calls are ignored.
			if (fsm.GetCurrentState() == idle) {
				fsm.SendEvent(PLAY);
			}
		}

		public void Stop() {
			if (fsm.GetCurrentState() == animating) {
				fsm.SendEvent(STOP);
			}
		}

		public bool IsAnimating() {
			return fsm.GetCurrentState() == animating;
		}
	}
}
