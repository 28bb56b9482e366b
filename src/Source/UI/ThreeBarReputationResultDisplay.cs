/*
 * Shows how one district's three reputation bars change between given start and end values, with a
 * signed change label for each bar and an optional district icon. Init stores the values, writes
 * the labels and starts an FSM. The FSM animates the bars over animationDuration, waits
 * waitBeforeKillDuration, and then either kills the pooled SwarmItem if AutoRecycle is on or stays
 * in Wait. Update has to tick the FSM every frame for the sequence to move on.
 */
using UnityEngine;
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using UnityEngine.UI;

namespace Game
{
    [RequireComponent(typeof(SwarmItem))]
    public class ThreeBarReputationResultDisplay : MonoBehaviour
    {
        [SerializeField]
        string timeReferenceName = "WorldTime";

        [Tooltip("Optional")]
        [SerializeField]
        Image districtIcon;
        [SerializeField]
        ThreeBarReputationDisplay reputationDisplay;
        /// <summary>
        /// Exactly three labels are expected, in this order: first candidate, second candidate,
        /// undecided.
        /// </summary>
        [SerializeField]
        Text[] reputationChangeLabels;

        [Tooltip("Recycles the display immediately after its FSM sequence is done")]
        [SerializeField]
        bool autoRecycle = true;

        [SerializeField]
        float animationDuration = 0.5f;

        [SerializeField]
        float waitBeforeKillDuration = 2.0f;

        Fsm fsm;
        /// <summary>
        /// Start and end values passed to Init and interpolated during AnimateBar.
        /// </summary>
        int candidate1From, candidate1To;
        int candidate2From, candidate2To;
        int population;
        
        CountdownTimer timer;
        SwarmItem swarm;

        const string ANIMATE_BAR = "AnimateBar";
        const string FINISHED = "Finished";
        const string YES = "Yes";
        const string NO = "No";

        void Awake()
        {
            Assertion.AssertNotEmpty(timeReferenceName);
            Assertion.Assert(animationDuration > 0.0f);
            Assertion.Assert(waitBeforeKillDuration > 0.0f);
            Assertion.AssertNotNull(reputationDisplay);
            Assertion.Assert(reputationChangeLabels.Length == 3);

            this.swarm = GetComponent<SwarmItem>();
            Assertion.AssertNotNull(swarm);
            
            // The countdown length is fixed here from animationDuration, so changing the field
            // after Awake has no effect on it.
            timer = new CountdownTimer(animationDuration, timeReferenceName);
            PrepareFsm();
        }

        public bool AutoRecycle
        {
            get { return autoRecycle; }
            set { autoRecycle = value; }
        }

        void PrepareFsm()
        {
            this.fsm = new Fsm(this.gameObject.name + ".SortieResultView");
            FsmState animateBarState = fsm.AddState(ANIMATE_BAR);
            FsmState waitBeforeKillState = fsm.AddState("WaitBeforeKill");
            FsmState checkAutoRecycleState = fsm.AddState("CheckAutoRecycle");
            FsmState recycleState = fsm.AddState("Recycle");
            FsmState waitState = fsm.AddState("Wait");

            // Entering AnimateBar resets the countdown and draws the starting values at once, so
            // the first frame already shows them.
            animateBarState.AddAction(new FsmDelegateAction(animateBarState, (owner) => {
                timer.Reset();
                reputationDisplay.UpdateDisplay(candidate1From, candidate2From, population);
            }, UpdateBarAnimation));

            TimedWaitAction waitBeforeKillAction = new TimedWaitAction(waitBeforeKillState, timeReferenceName, FINISHED);
            waitBeforeKillAction.Init(waitBeforeKillDuration);
            waitBeforeKillState.AddAction(waitBeforeKillAction);

            // Check before killing
            checkAutoRecycleState.AddAction(new FsmDelegateAction(checkAutoRecycleState, (owner) => {
                if (this.autoRecycle)
                    owner.SendEvent(YES);
                else
                    owner.SendEvent(NO);
            }));

            // Kill
            recycleState.AddAction(new FsmDelegateAction(recycleState, (owner) => {
                this.swarm.Kill();
                Debug.LogFormat("{0} is killed", this.gameObject.name);
            }));

            // Transitions
            animateBarState.AddTransition(FINISHED, waitBeforeKillState);
            waitBeforeKillState.AddTransition(FINISHED, checkAutoRecycleState);
            checkAutoRecycleState.AddTransition(YES, recycleState);
            // Wait has no outgoing transition; with AutoRecycle off the display stays until
            // Recycle is called.
            checkAutoRecycleState.AddTransition(NO, waitState);
        }

        /// <summary>
        /// Interpolates each candidate by the timer ratio and cuts the result to an int: from 200
        /// to 260 at ratio 0.25 it shows 215. When the timer elapses it draws the exact end values
        /// and sends FINISHED, which moves the FSM to WaitBeforeKill.
        /// </summary>
        void UpdateBarAnimation(FsmState owner)
        {
            timer.Update();
            if (timer.HasElapsed())
            {
                reputationDisplay.UpdateDisplay(candidate1To, candidate2To, population);
                owner.SendEvent(FINISHED);
                return;
            }
            int value1 = (int)Mathf.Lerp(candidate1From, candidate1To, timer.GetRatio());
            int value2 = (int)Mathf.Lerp(candidate2From, candidate2To, timer.GetRatio());
            reputationDisplay.UpdateDisplay(value1, value2, population);
        }

        public void Init(DistrictViewModel district, int candidate1From, int candidate1To, int candidate2From, int candidate2To)
        {
            // The icon is optional, so the sprite query runs only when one is assigned.
            if (districtIcon != null)
            {
                Common.Query.IQueryRequest request = Common.Query.QuerySystem.Start("GetSmallDistrictIconSprite");
                request.AddParameter("Name", district.Identifier);
                Sprite sprite = Common.Query.QuerySystem.Complete<Sprite>(request);
                districtIcon.sprite = sprite;
            }

            var reputationData1 = district.ReputationCollection[0];
            // The bars use the start and end values given by the caller, not the district's stored
            // reputation.
            this.candidate1From = candidate1From;
            this.candidate1To = candidate1To;
            UpdateChangeLabel(this.reputationChangeLabels[0], this.candidate1To - this.candidate1From);

            var reputationData2 = district.ReputationCollection[1];
            this.candidate2From = candidate2From;
            this.candidate2To = candidate2To;
            UpdateChangeLabel(this.reputationChangeLabels[1], this.candidate2To - this.candidate2From);

            // The undecided change is worked out from the population: with 1000 people, starting
            // at 300 and 200 leaves 500 undecided, and ending at 400 and 250 leaves 350, so the
            // labels read +100, +50 and -150.
            int undecidedFrom = district.Population - (candidate1From + candidate2From);
            int undecidedTo = district.Population - (candidate1To + candidate2To);
            UpdateChangeLabel(this.reputationChangeLabels[2], (undecidedTo - undecidedFrom));

            this.population = district.Population;

            this.fsm.Start(ANIMATE_BAR);
        }

        /// <summary>
        /// Negative values keep the formatter's own minus sign; zero and positive values get a
        /// leading plus.
        /// </summary>
        void UpdateChangeLabel(Text label, int changeValue)
        {
            if (changeValue < 0)
                label.text = TextUtils.AsCommaSeparated(changeValue);
            else
                label.text = "+" + TextUtils.AsCommaSeparated(changeValue);
        }

        void Update()
        {
            this.fsm.Update();
        }

        /// <summary>
        /// Ends the display at once, whatever state the FSM is in.
        /// </summary>
        public void Recycle()
        {
            this.swarm.Kill();
        }

    }
}
