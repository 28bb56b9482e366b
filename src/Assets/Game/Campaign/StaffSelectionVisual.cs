/*
 * Bobs a selection marker up and down while it is shown. Two states each run a MoveAction on this
 * transform in local space, one up by moveUpDelta and one back to zero. Each sends FINISHED at the
 * end, and that hands control to the other state, so the loop runs until the machine is started
 * again. Show activates the root display and restarts at the up state. Hide only deactivates the
 * root display.
 */
using UnityEngine;
using Common.Fsm;
using Common.Fsm.Action;
using Common;

namespace Game
{
    internal class StaffSelectionVisual : MonoBehaviour
    {
        [SerializeField]
        private float moveUpDelta = 0.02f;

        [SerializeField]
        private GameObject rootDisplay;

        [SerializeField]
        private float moveUpTime = 0.5f;

        [SerializeField]
        private float moveDownTime = 0.25f;

        private const string UP = "Up";

        private const string FINISHED = "Finished";

        /// <summary>
        /// Created with the object. Awake then adds the states, and Update advances the machine
        /// every frame.
        /// </summary>
        private Fsm fsm = new Fsm("StaffSelectionVisual");

        private void Awake()
        {
            Assertion.AssertNotNull(rootDisplay);
            PrepareFsm();
            // Starts hidden. Nothing moves until Show starts the machine.
            Hide();
        }

        private void PrepareFsm()
        {
            FsmState up = fsm.AddState(UP);
            FsmState down = fsm.AddState("Down");

            // With the defaults, one cycle rises 0.02 units over 0.5 seconds and falls back over
            // 0.25 seconds, so it lasts 0.75 seconds.
            Vector3 deltaPosition = new Vector3(0.0f, moveUpDelta, 0.0f);
            MoveAction upAction = new MoveAction(up, "WorldTime");
            upAction.Init(transform, VectorUtils.ZERO, deltaPosition, moveUpTime, FINISHED, Space.Self);
            up.AddAction(upAction);

            MoveAction downAction = new MoveAction(down, "WorldTime");
            downAction.Init(transform, deltaPosition, VectorUtils.ZERO, moveDownTime, FINISHED, Space.Self);
            down.AddAction(downAction);

            // These two transitions form the loop, and neither state leads anywhere else.
            up.AddTransition(FINISHED, down);
            down.AddTransition(FINISHED, up);
        }

        private void Update()
        {
            this.fsm.Update();
        }

        public void Hide()
        {
            this.rootDisplay.Deactivate();
        }

        public void Show()
        {
            this.rootDisplay.Activate();
            // Restarting at UP each time means every Show begins a fresh rise from the local-space
            // origin of the move.
            this.fsm.Start(UP);
        }
    }
}
