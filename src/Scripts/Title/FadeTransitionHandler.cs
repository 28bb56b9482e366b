/*
 * Runs a fade-to-black scene transition whenever a scene transition is requested by signal. A
 * state machine moves from Idle to FadeOut, then FadeIn, then back to Idle. The fade-out tweens a
 * cover image to opaque, the optional transition action runs while the screen is covered, and the
 * fade-in clears the cover before the optional finish action runs. A named input layer is pushed
 * during each tween to block input. In AI optimization mode both tweens are skipped, but both
 * actions still run. Update must drive the machine every frame.
 */
using System;
using Common;
using Common.Fsm;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    class FadeTransitionHandler : MonoBehaviour
    {
        [SerializeField]
        private Image fadeCover;

        [SerializeField]
        private string inputLayerName;

        private Fsm fsm;

        /// <summary>
        /// Both fields are set by Play from the signal's parameters and read in the FadeIn state.
        /// Each request resets them to null first, so callbacks from an earlier request are not
        /// reused.
        /// </summary>
        private Action transitionAction;
        private Action finishAction;

        private const string IDLE = "Idle";
        private const string PLAY = "Play";
        private const string FINISHED = "Finished";

        private void Awake()
        {
            Assertion.AssertNotNull(fadeCover);
            Assertion.AssertNotEmpty(inputLayerName);

            // The cover starts inactive. FadeOut activates it, and the completion of FadeIn
            // deactivates it again.
            GameObjectExtensions.Deactivate(fadeCover.gameObject);
            PrepareFsm();

            GameSignals.REQUEST_SCENE_TRANSITION.AddListener(Play);
        }

        private void OnDestroy()
        {
            GameSignals.REQUEST_SCENE_TRANSITION.RemoveListener(Play);
        }

        private void PrepareFsm()
        {
            fsm = new Fsm("FadeTransitionHandler");
            FsmState idle = fsm.AddState(IDLE);
            FsmState fadeOut = fsm.AddState("FadeOut");
            FsmState fadeIn = fsm.AddState("FadeIn");

            fadeOut.AddAction(new FsmDelegateAction(fadeOut, delegate (FsmState owner)
            {
                // The input layer is not pushed on this path, so no pop is needed before moving
                // straight on to FadeIn.
                if (AiOptimization.IsAiOptimizationMode())
                {
                    owner.SendEvent(FINISHED);
                    return;
                }

                InputLayerUtils.PushInputLayer(inputLayerName);
                GameObjectExtensions.Activate(fadeCover.gameObject);

                // Alpha goes to fully opaque over one second. Only the completion callback pops
                // the input layer and advances the state, so input stays blocked for the whole
                // fade.
                LeanTween.alpha(fadeCover.rectTransform, 1f, 1.0f).setEase(LeanTweenType.easeOutQuad).setOnComplete(delegate ()
                {
                    InputLayerUtils.PopInputLayer(inputLayerName);
                    owner.SendEvent(FINISHED);
                });
            }));

            fadeIn.AddAction(new FsmDelegateAction(fadeIn, delegate (FsmState owner)
            {
                // Transition can occur right away since screen is completely faded out.
                if (transitionAction != null)
                {
                    transitionAction();
                }

                // In this mode the cover is never activated or tweened. The finish action
                // therefore runs right after the transition action, and the machine goes back to
                // Idle.
                if (AiOptimization.IsAiOptimizationMode())
                {
                    if (finishAction != null)
                    {
                        finishAction();
                    }

                    owner.SendEvent(FINISHED);
                    return;
                }

                InputLayerUtils.PushInputLayer(inputLayerName);

                LeanTween.alpha(fadeCover.rectTransform, 0f, 1.0f).setEase(LeanTweenType.easeOutQuad).setOnComplete(delegate ()
                {
                    InputLayerUtils.PopInputLayer(inputLayerName);
                    // The cover is deactivated only after it is fully transparent, which returns
                    // it to the state Awake left it in.
                    GameObjectExtensions.Deactivate(fadeCover.gameObject);

                    if (finishAction != null)
                    {
                        finishAction();
                    }

                    owner.SendEvent(FINISHED);
                });
            }));

            // PLAY has a transition only from Idle, and FINISHED leads from FadeOut to FadeIn and
            // from FadeIn back to Idle.
            idle.AddTransition(PLAY, fadeOut);
            fadeOut.AddTransition(FINISHED, fadeIn);
            fadeIn.AddTransition(FINISHED, idle);

            fsm.Start(IDLE);
        }

        void Update()
        {
            fsm.Update();
        }

        /// <summary>
        /// Both parameters are optional. A value that is not an Action becomes null through the as
        /// cast and is then skipped.
        /// </summary>
        private void Play(ISignalParameters parameters)
        {
            transitionAction = null;
            if (parameters.HasParameter("TransitionAction"))
            {
                transitionAction = parameters.GetParameter("TransitionAction") as Action;
            }

            finishAction = null;
            if (parameters.HasParameter("FinishAction"))
            {
                finishAction = parameters.GetParameter("FinishAction") as Action;
            }

            // Play stores the actions before sending PLAY, whatever the current state is.
            fsm.SendEvent(PLAY);
        }
    }
}
