/*
 * Drives the after-choice animation of an event dialog with a small state machine. Restart puts it
 * in Unselected, which shows the choices at full alpha and hides the continue group.
 * NotifyChoiceSelected moves it to a one-second wait, then a one-second fade of the choices to
 * zero, then a fade-in of the continue group. The owner must call Update every frame, because the
 * timed wait only advances through fsm.Update.
 */
using Common.Fsm.Action;
using UnityEngine;
namespace Game
{
	using Common;
	using Common.Fsm;

	/// <summary>
	/// Handles animations and flow for choices and continue.
	/// </summary>
	class ChoiceSelectedBehaviour
	{
		/// <summary>
		/// Target object that LeanTween uses for both fade tweens.
		/// </summary>
		private readonly GameObject owner;
		private readonly CanvasGroup choicesGroup;
		private readonly CanvasGroup continueGroup;
		private Fsm fsm = new Fsm ("ChoiceSelectedBehaviour");

		private const string UNSELECTED = "Unselected";
		private const string CHOICE_SELECTED = "ChoiceSelected";
		private const string FINISHED = "Finished";
		private const float WAIT_DURATION = 1F;

		public ChoiceSelectedBehaviour (GameObject owner, CanvasGroup choicesGroup, CanvasGroup continueGroup)
		{
			this.owner = owner;
			this.choicesGroup = choicesGroup;
			this.continueGroup = continueGroup;

			PrepareFsm ();
		}

		private void PrepareFsm ()
		{
			var unselectedState = fsm.AddState (UNSELECTED);
			var waitState = fsm.AddState ("Wait");
			var fadeChoicesState = fsm.AddState ("FadeChoices");
			var fadeInContinueState = fsm.AddState ("FadeInContinue");

			unselectedState.AddAction (new FsmDelegateAction (unselectedState, 
				(FsmState owner) => {
					choicesGroup.gameObject.Activate ();
					choicesGroup.alpha = 1F;
					continueGroup.alpha = 0F;
					continueGroup.gameObject.Deactivate ();
				}));
			
			// Waits WAIT_DURATION on the "WorldTime" time reference, then sends FINISHED to move
			// on to the choice fade.
			var waitAction = new TimedWaitAction (waitState, "WorldTime", FINISHED);
			waitAction.Init (WAIT_DURATION);
			waitState.AddAction (waitAction);
			
			fadeChoicesState.AddAction (new FsmDelegateAction (fadeChoicesState,
				(FsmState owner) => {
					// Inside these lambdas owner is the FsmState parameter, not the field, so the
					// state itself receives FINISHED when the tween ends; the continue fade
					// therefore starts only after the choices reach alpha 0.
					LeanTween.value (this.owner, (float tweenValue) => {    
						choicesGroup.alpha = tweenValue; 
					}, 1F, 0F, 1F).setEase(LeanTweenType.easeInQuad).setOnComplete(() => owner.SendEvent(FINISHED));				
				}));

			fadeInContinueState.AddAction (new FsmDelegateAction (fadeInContinueState, 
				(FsmState owner) => {
					// No transition leaves this state, so the sequence ends here until Restart
					// starts the machine again.
					GameSignals.CHANGE_POINTER_TO_NORMAL.Dispatch();
					choicesGroup.gameObject.Deactivate ();
					continueGroup.gameObject.Activate();

					LeanTween.value (this.owner, (float tweenValue) => {
						continueGroup.alpha = tweenValue;
					}, 0F, 1F, 1F).setEase(LeanTweenType.easeInQuad);
				}));

			unselectedState.AddTransition (CHOICE_SELECTED, waitState);
			waitState.AddTransition (FINISHED, fadeChoicesState);
			fadeChoicesState.AddTransition (FINISHED, fadeInContinueState);
		}
			
		public void Update ()
		{
			fsm.Update ();
		}
		
		public void Restart ()
		{
			fsm.Start (UNSELECTED);
		}

		public void NotifyChoiceSelected ()
		{
			fsm.SendEvent (CHOICE_SELECTED);
		}
	}
}
