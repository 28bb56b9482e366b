/*
 * Shows queued dialogs one at a time through a state machine updated every frame. Dialogs arrive
 * by the ENQUEUE_DIALOG signal. The first one pushes an input layer, then the dialog at the head
 * of the queue is opened. A DEQUEUE_DIALOG signal closes the head dialog; after a short wait the
 * next one opens, or the input layer is popped once the queue is empty. CLEAR_ALL_DIALOG closes
 * every queued dialog and pops the layer. Dequeue and clear requests have transitions only from
 * the open state.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Signal;

namespace Game
{
    class DialogUiManager : MonoBehaviour
    {
        private const string CHECK = "Check";
        private const string HAS_DIALOG = "HasDialog";
        private const string DEQUEUE_REQUESTED = "DequeueRequested";
        private const string CLEAR_REQUESTED = "ClearRequested";
        private const string QUEUE_EMPTY = "QueueEmpty";
        private const string FINISHED = "Finished";

        /// <summary>
        /// Seconds spent in the Wait state between closing one dialog and opening the next, timed
        /// on the SystemTime timer.
        /// </summary>
        private const float WAIT_DURATION = 0.25f;

        [SerializeField]
        private string inputLayerName = "DialogLayer";

        /// <summary>
        /// Holds the dialog being shown at its head and the ones waiting. Open only peeks; dequeue
        /// and clear remove.
        /// </summary>
        private Queue<IDialog> dialogQueue;

        private Fsm fsm;

        /// <summary>
        /// Set by DequeueDialog before it sends the event. The dequeue state asserts that the head
        /// dialog has this id.
        /// </summary>
        private int dialogIdToDequeue;

        private void Awake()
        {
            dialogQueue = new Queue<IDialog>();
            PrepareFsm();

            GameSignals.ENQUEUE_DIALOG.AddListener(EnqueueDialog);
            GameSignals.DEQUEUE_DIALOG.AddListener(DequeueDialog);
            GameSignals.CLEAR_ALL_DIALOG.AddListener(Clear);
        }

        private void OnDestroy()
        {
            GameSignals.ENQUEUE_DIALOG.RemoveListener(EnqueueDialog);
            GameSignals.DEQUEUE_DIALOG.RemoveListener(DequeueDialog);
            GameSignals.CLEAR_ALL_DIALOG.RemoveListener(Clear);
        }

        private void Update()
        {
            fsm.Update();
        }

        private void PrepareFsm()
        {
            fsm = new Fsm("DialogUiManager");

            // States
            FsmState check = fsm.AddState(CHECK);
            FsmState pushLayers = fsm.AddState("PushLayers");
            FsmState open = fsm.AddState("OpenDialog");
            FsmState dequeue = fsm.AddState("Dequeue");
            FsmState clear = fsm.AddState("Clear");
            FsmState checkAfterDequeue = fsm.AddState("CheckAfterDequeue");
            FsmState wait = fsm.AddState("Wait");
            FsmState popLayers = fsm.AddState("PopLayers");

            // Populate
            check.AddAction(new FsmDelegateAction(check, Check, Check, null));

            // The layer is pushed once per run of dialogs, not per dialog. popLayers undoes it
            // when the queue empties or is cleared.
            pushLayers.AddAction(
                new FsmDelegateAction(
                    pushLayers,
                    owner =>
                    {
                        InputLayerUtils.PushInputLayer(inputLayerName);
                        owner.SendEvent(FINISHED);
                    }
                )
            );

            // Opens the head dialog but leaves it in the queue. The state then waits for a dequeue
            // or clear request.
            open.AddAction(
                new FsmDelegateAction(
                    open,
                    owner =>
                    {
                        Assertion.Assert(dialogQueue.Count > 0);

                        IDialog dialog = dialogQueue.Peek();
                        dialog.Open();
                    }
                )
            );

            dequeue.AddAction(
                new FsmDelegateAction(
                    dequeue,
                    owner =>
                    {
                        Assertion.Assert(dialogQueue.Count > 0);
                        // A dequeue for any dialog other than the head fails this assertion. The
                        // id is not searched for further down the queue.
                        Assertion.Assert(dialogQueue.Peek().DialogId == dialogIdToDequeue);

                        IDialog dialog = dialogQueue.Dequeue();
                        dialog.Close();

                        owner.SendEvent(FINISHED);
                    }
                )
            );

            // Decides between showing the next dialog after the wait and releasing the input
            // layer.
            checkAfterDequeue.AddAction(
                new FsmDelegateAction(
                    checkAfterDequeue,
                    owner =>
                    {
                        if (dialogQueue.Count <= 0)
                        {
                            owner.SendEvent(QUEUE_EMPTY);
                        }
                        else
                        {
                            owner.SendEvent(HAS_DIALOG);
                        }
                    }
                )
            );

            clear.AddAction(
                new FsmDelegateAction(
                    clear,
                    owner =>
                    {
                        // Closes every queued dialog, starting with the one currently open.
                        while (dialogQueue.Count > 0)
                        {
                            IDialog dialog = dialogQueue.Dequeue();
                            dialog.Close();
                        }

                        owner.SendEvent(FINISHED);
                    }
                )
            );

            // Sends FINISHED after WAIT_DURATION, which returns to the open state for the new head
            // dialog.
            TimedWaitAction timedWaitAction = new TimedWaitAction(wait, "SystemTime", FINISHED);
            timedWaitAction.Init(WAIT_DURATION);
            wait.AddAction(timedWaitAction);

            popLayers.AddAction(
                new FsmDelegateAction(
                    popLayers,
                    owner =>
                    {
                        // Both routes here, an empty queue after a dequeue and a clear, leave the
                        // queue empty.
                        Assertion.Assert(dialogQueue.Count == 0);

                        InputLayerUtils.PopInputLayer(inputLayerName);
                        owner.SendEvent(FINISHED);
                    }
                )
            );

            // Connect
            check.AddTransition(HAS_DIALOG, pushLayers);
            pushLayers.AddTransition(FINISHED, open);
            open.AddTransition(DEQUEUE_REQUESTED, dequeue);
            open.AddTransition(CLEAR_REQUESTED, clear);
            dequeue.AddTransition(FINISHED, checkAfterDequeue);
            clear.AddTransition(FINISHED, popLayers);
            checkAfterDequeue.AddTransition(HAS_DIALOG, wait);
            checkAfterDequeue.AddTransition(QUEUE_EMPTY, popLayers);
            wait.AddTransition(FINISHED, open);
            popLayers.AddTransition(FINISHED, check);

            // The machine starts idle in Check, which holds until a dialog is queued.
            fsm.Start(CHECK);
        }

        /// <summary>
        /// Passed twice to the check state's delegate action. It sends HAS_DIALOG only when the
        /// queue is non-empty, otherwise the state stays put.
        /// </summary>
        private void Check(FsmState owner)
        {
            if (dialogQueue.Count > 0)
            {
                owner.SendEvent(HAS_DIALOG);
            }
        }

        private void EnqueueDialog(ISignalParameters parameters)
        {
            // The cast throws if the Dialog parameter is not an IDialog.
            IDialog dialog = (IDialog) parameters.GetParameter("Dialog");

            dialogQueue.Enqueue(dialog);
            // Runs the machine at once so the check state can react in the same frame rather than
            // the next Update.
            fsm.Update();
        }

        private void DequeueDialog(ISignalParameters parameters)
        {
            // DialogId must hold a boxed int; the unboxing cast throws for any other value.
            dialogIdToDequeue = (int) parameters.GetParameter("DialogId");
            fsm.SendEvent(DEQUEUE_REQUESTED);
        }

        private void Clear(ISignalParameters parameters)
        {
            fsm.SendEvent(CLEAR_REQUESTED);
        }
    }
}
