/*
 * Shows one sortie result: a district icon, a signed reputation change, and a two-candidate
 * reputation bar that animates from the previous values to the current ones. Init reads the
 * district, stores the start and end values, and starts the state machine. The machine animates
 * the bar for animationDuration, waits waitBeforeKillDuration, then kills its SwarmItem. Update
 * advances the machine every frame, so nothing moves until Init has been called.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Query;
using Common.Fsm;
using Common.Fsm.Action;

namespace Game
{
    [RequireComponent(typeof(SwarmItem))]
    public class SortieResultView : MonoBehaviour
    {
        [SerializeField]
        private Image districtIcon;

        [SerializeField]
        private ThreeBarReputationDisplay reputationDisplay;

        [SerializeField]
        private Text increaseLabel;


        private Fsm fsm;

        /// <summary>
        /// Start and end reputation for the first two entries of the district's reputation
        /// collection, plus the population passed to every bar update.
        /// </summary>
        private int candidate1From, candidate1To, candidate2From, candidate2To, population;

        private const string ANIMATE_BAR = "AnimateBar";

        private const string FINISHED = "Finished";

        [SerializeField]
        private string timeReferenceName = "WorldTime";

        [SerializeField]
        private float animationDuration = 0.5f;

        [SerializeField]
        private float waitBeforeKillDuration = 2.0f;

        /// <summary>
        /// Timer for the bar animation only. The wait after it uses its own TimedWaitAction.
        /// </summary>
        private CountdownTimer timer;

        private SwarmItem swarm;

        private void Awake()
        {
            Assertion.AssertNotEmpty(timeReferenceName);
            Assertion.Assert(animationDuration > 0.0f);
            Assertion.Assert(waitBeforeKillDuration > 0.0f);
            Assertion.AssertNotNull(districtIcon);
            Assertion.AssertNotNull(reputationDisplay);
            Assertion.AssertNotNull(increaseLabel);
            this.swarm = GetComponent<SwarmItem>();
            Assertion.AssertNotNull(swarm);
            this.timer = new CountdownTimer(animationDuration, timeReferenceName);
            this.PrepareFsm();
        }

        private void PrepareFsm()
        {
            // The machine name includes the game object's name, which tells apart the several
            // result views alive at the same time.
            this.fsm = new Fsm(gameObject.name + ".SortieResultView");

            FsmState animateBar = this.fsm.AddState(ANIMATE_BAR);
            FsmState waitBeforeKill = this.fsm.AddState("WaitBeforeKill");
            // Done has no outgoing transitions, so the machine stays there after the kill.
            FsmState done = this.fsm.AddState("Done");

            // animate

            FsmDelegateAction setupAnim = new FsmDelegateAction(animateBar, (FsmState owner) =>
                {
                    // The timer is reset when the bar state starts, so an item reused through the
                    // swarm replays from ratio 0 and the starting values.
                    timer.Reset();
                    this.reputationDisplay.UpdateDisplay(candidate1From, candidate2From, population);
                }, UpdateBarAnimation, null);

            // This state's setup delegate draws the starting values, and UpdateBarAnimation is run
            // as its update.
            animateBar.AddAction(setupAnim);

            // wait before kill

            TimedWaitAction wait = new TimedWaitAction(waitBeforeKill, timeReferenceName, FINISHED);
            // With the defaults, the item stays 0.5 seconds animating plus 2 seconds waiting
            // before it is killed.
            wait.Init(this.waitBeforeKillDuration);

            waitBeforeKill.AddAction(wait);

            // done

            FsmDelegateAction killThis = new FsmDelegateAction(done, (FsmState owner) =>
            {
                // Killing through SwarmItem hands the object back to its swarm.
                swarm.Kill();
            });

            done.AddAction(killThis);

            // transition

            animateBar.AddTransition(FINISHED, waitBeforeKill);
            waitBeforeKill.AddTransition(FINISHED, done);
        }

        private void UpdateBarAnimation(FsmState owner)
        {
            timer.Update();
            // Once the time is up, the exact end values are drawn before FINISHED is sent, so
            // truncation during the animation never leaves the bar short of its target.
            if(timer.HasElapsed() == true)
            {
                this.reputationDisplay.UpdateDisplay(candidate1To, candidate2To, population);
                owner.SendEvent(FINISHED);
            }
            else
            {
                // Example: from 100 to 300 at ratio 0.25, Lerp gives 150. The cast truncates
                // fractions toward zero.
                int value1 = (int)Mathf.Lerp(candidate1From, candidate1To, timer.GetRatio());
                int value2 = (int)Mathf.Lerp(candidate2From, candidate2To, timer.GetRatio());
                this.reputationDisplay.UpdateDisplay(value1, value2, population);
            }
        }

        public void Init(DistrictViewModel district, int reputationDelta)
        {
            IQueryRequest request = QuerySystem.Start("GetSmallDistrictIconSprite");
            request.AddParameter("Name", district.Identifier);
            Sprite icon = QuerySystem.Complete<Sprite>(request);
            this.districtIcon.sprite = icon;

            // The district must have at least two reputation entries. Index 0 feeds the first bar
            // and index 1 the second.
            ReputationViewModel reputation = district.ReputationCollection[0];
            this.candidate1From = reputation.PreviousValue;
            this.candidate1To = reputation.Value;
            reputation = district.ReputationCollection[1];
            this.candidate2From = reputation.PreviousValue;
            this.candidate2To = reputation.Value;
            this.population = district.Population;

            // Negative deltas are shown as formatted. Zero and positive deltas get a leading "+",
            // so zero shows as "+0".
            if(reputationDelta < 0)
            {
                increaseLabel.text = TextUtils.AsCommaSeparated(reputationDelta);
            }
            else
            {
                increaseLabel.text = "+" + TextUtils.AsCommaSeparated(reputationDelta);
            }

            // Starting last means every value the first state reads is already stored.
            this.fsm.Start(ANIMATE_BAR);
        }

        private void Update()
        {
            this.fsm.Update();
        }
    }
}
