/*
 * Drives a staff token avatar between a normal look and a highlighted look with a two-state
 * machine. The constructor builds the states and transitions, and Init binds the avatar and starts
 * in the unhighlighted state, so Init must run before any highlight call. Highlight stores whether
 * the selected colour should be added, then sends the highlight event. Unhighlight sends its event
 * only while the highlighted state is current.
 */
using Common.Fsm;

namespace Game
{
    internal class StaffHighlightBehaviour
    {
        private StaffTokenAvatar avatar;

        private readonly Fsm fsm = new Fsm("StaffSelectionBehaviour");

        private const string UNHIGHLIGHTED = "Unhighlighted";

        private const string HIGHLIGHT = "Highlight";

        private const string UNHIGHLIGHT = "Unhighlight";

        /// <summary>
        /// Kept as a field so Unhighlight can compare it against the current state.
        /// </summary>
        private FsmState highlighted;

        /// <summary>
        /// Read by the highlighted state's action, so Highlight must store it before sending the
        /// event.
        /// </summary>
        private bool useColorAsSelected;

        public StaffHighlightBehaviour()
        {
            PrepareFsm();
        }

        public void Init(StaffTokenAvatar avatar)
        {
            this.avatar = avatar;
            this.fsm.Start(UNHIGHLIGHTED);
        }

        private void PrepareFsm()
        {
            FsmState unhighlighted = this.fsm.AddState(UNHIGHLIGHTED);
            this.highlighted = this.fsm.AddState("Selected");

            unhighlighted.AddAction(new FsmDelegateAction(unhighlighted, (FsmState owner) =>
                {
                    this.avatar.ShowAsNormal();
                }));

            this.highlighted.AddAction(new FsmDelegateAction(this.highlighted, (FsmState owner) =>
                {
                    this.avatar.ShowAsHighlighted();
                    if(this.useColorAsSelected == true)
                    {
                        this.avatar.ColorAsSelected();
                    }
                }));

            // The machine has only two transitions: unhighlighted to highlighted, and highlighted
            // back to unhighlighted.
            unhighlighted.AddTransition(HIGHLIGHT, this.highlighted);
            this.highlighted.AddTransition(UNHIGHLIGHT, unhighlighted);
        }

        public void Unhighlight ()
        {
            // Sending the event only from the highlighted state keeps calls made while already
            // unhighlighted from reaching the machine.
            if(this.fsm.GetCurrentState() == this.highlighted)
            {
                this.fsm.SendEvent(UNHIGHLIGHT);
            }
        }

        public void Highlight (bool useColorAsSelected)
        {
            this.useColorAsSelected = useColorAsSelected;
            this.fsm.SendEvent(HIGHLIGHT);
        }
    }
}
