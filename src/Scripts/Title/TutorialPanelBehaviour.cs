/*
 * Animates a tutorial panel. On Start it dims the screen with a cover and slides the panel in from
 * the right to x = 0. It then waits for a CLOSE_TUTORIAL signal, and after that it fades the cover
 * out while sliding the panel off to the left. When the slide-out finishes it dispatches
 * UNLOAD_TUTORIAL, and also the configured done signal if one is set. A state machine sequences
 * these steps and is driven from Update. Off-screen positions come from a fixed reference screen
 * width, not the actual screen size.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.UI;
using Common.Fsm;
using Common.Signal;

namespace Game
{
    class TutorialPanelBehaviour : MonoBehaviour
    {
        [SerializeField]
        private RectTransform graphicRoot;

        [SerializeField]
        private Image cover;

        [SerializeField]
        private string doneSignalName;

        [SerializeField]
        private float enterAndExitDuration = 0.5f;

        [SerializeField]
        private int preferredScreenWidth = 1366;

        /// <summary>
        /// Only written, by Update, so the inspector shows the current state name.
        /// </summary>
        [SerializeField]
        private string currentState;

        private Vector3 rightPosition;
        private Vector3 leftPosition;

        private Fsm fsm;

        private const string COVER = "Cover";
        private const string CLOSE = "Close";
        private const string FINISHED = "Finished";

        private void Awake()
        {
            Assertion.AssertNotNull(graphicRoot);
            Assertion.AssertNotNull(cover);

            PrepareFsm();
            // The panel starts deactivated and parked at the right off-screen position. Start then
            // launches the machine.
            SetToHiddenPosition();

            GameSignals.CLOSE_TUTORIAL.AddListener(Close);
        }

        private void OnDestroy()
        {
            GameSignals.CLOSE_TUTORIAL.RemoveListener(Close);
        }

        private void Start()
        {
            Play();
        }

        private void PrepareFsm()
        {
            // The machine name includes the GameObject's name, so each panel instance gets its own
            // name.
            fsm = new Fsm(name + ".GraphicIntermission");
            FsmState cover = fsm.AddState(COVER);
            FsmState slideIn = fsm.AddState("SlideIn");
            FsmState wait = fsm.AddState("Wait");
            FsmState slideOut = fsm.AddState("SlideOut");

            // The action itself sends no event. FINISHED comes from ApplyCover's tween completion,
            // sent through fsm.
            cover.AddAction(new FsmDelegateAction(cover, delegate (FsmState owner)
            {
                ApplyCover();
            }));

            slideIn.AddAction(new FsmDelegateAction(slideIn, delegate (FsmState owner)
            {
                GameObjectExtensions.Activate(graphicRoot.gameObject);

                // The panel is activated before the tween, then moved to x = 0 over
                // enterAndExitDuration. Wait is entered only after the move completes.
                LeanTween.moveX(graphicRoot, 0f, enterAndExitDuration).setEase(LeanTweenType.easeInQuad).setOnComplete(delegate ()
                {
                    owner.SendEvent(FINISHED);
                });
            }));

            slideOut.AddAction(new FsmDelegateAction(slideOut, delegate (FsmState owner)
            {
                RemoveCover();

                // Uses the same duration as RemoveCover, so the cover fade and the slide end
                // together.
                LeanTween.moveX(graphicRoot, DestinationPosition, enterAndExitDuration).setEase(LeanTweenType.easeInQuad).setOnComplete(delegate ()
                {
                    // Nothing leads out of SlideOut, so the machine stays there after these
                    // dispatches.
                    GameSignals.UNLOAD_TUTORIAL.Dispatch();
                    if (!string.IsNullOrEmpty(doneSignalName))
                    {
                        GameSignals.GetSignal(doneSignalName).Dispatch();
                    }
                });
            }));

            cover.AddTransition(FINISHED, slideIn);
            slideIn.AddTransition(FINISHED, wait);
            // CLOSE is mapped only from Wait.
            wait.AddTransition(CLOSE, slideOut);
        }

        void Update()
        {
            fsm.Update();

            if (fsm.GetCurrentState() != null)
            {
                currentState = fsm.GetCurrentState().GetName();
            }
        }

        private void Play()
        {
            fsm.Start(COVER);
        }

        private void ApplyCover()
        {
            cover.raycastTarget = true;
            // Fades to 75% opacity over a fixed 0.25 seconds, not over enterAndExitDuration.
            LeanTween.alpha(cover.rectTransform, 0.75f, 0.25f).setEase(LeanTweenType.easeInQuad).setOnComplete(delegate ()
            {
                fsm.SendEvent(FINISHED);
            });
        }

        private void RemoveCover()
        {
            LeanTween.alpha(cover.rectTransform, 0f, enterAndExitDuration).setEase(LeanTweenType.easeInQuad).setOnComplete(delegate ()
            {
                // The cover keeps blocking clicks until it is fully transparent.
                cover.raycastTarget = false;
            });
        }

        /// <summary>
        /// Example: with the default width 1366, screenHalf is 683. A panel 400 wide gives 683 +
        /// 200 = 883, just past the right edge. The shift halves an odd width downward, so 1367
        /// also gives 683.
        /// </summary>
        private float HiddenRightPosition
        {
            get
            {
                float screenHalf = preferredScreenWidth >> 1;
                float panelHalf = graphicRoot.rect.width * 0.5f;
                return screenHalf + panelHalf;
            }
        }

        private float HiddenLeftPosition
        {
            get { return -HiddenRightPosition; }
        }

        /// <summary>
        /// These two properties set the direction: the panel enters from the right and leaves to
        /// the mirrored left position.
        /// </summary>
        private float HiddenPosition
        {
            get { return HiddenRightPosition; }
        }

        private float DestinationPosition
        {
            get { return HiddenLeftPosition; }
        }

        IEnumerator<float> PlayBehaviour()
        {
            yield return 0f;

            SetToHiddenPosition();

            Play();
        }

        private void SetToHiddenPosition()
        {
            var position = graphicRoot.anchoredPosition3D;
            // Only x changes. y and z keep their current anchored values.
            graphicRoot.anchoredPosition3D = new Vector3(HiddenPosition, position.y, position.z);
            GameObjectExtensions.Deactivate(graphicRoot.gameObject);
        }

        private void Close(ISignalParameters parameters)
        {
            fsm.SendEvent(CLOSE);
        }
    }
}
