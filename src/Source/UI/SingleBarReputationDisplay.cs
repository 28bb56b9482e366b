/*
 * Draws one reputation bar as value over total, with optional count and percentage labels. Values
 * can be set at once through UpdateDisplay or reached gradually. UpdateDisplayByRate stores the
 * target and sends VALUE_CHANGED, which puts the FSM into Updating. There UpdateByRate moves
 * displayValue toward value by updateRate units per second until the two match, and then returns
 * to Idle.
 */
using Common;
using Common.Fsm;
using Common.Time;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    class SingleBarReputationDisplay : MonoBehaviour
    {
        [SerializeField]
        Slider bar;
        [SerializeField]
        float updateRate = 2000.0f;

        [SerializeField]
        string timeReferenceName = "WorldTime";

        [SerializeField]
        Text valueLabel;
        [SerializeField]
        Text percentageLabel;
        
        /// <summary>
        /// displayValue is what is drawn, value is the target it moves toward, and total is the
        /// denominator, which must be positive.
        /// </summary>
        int displayValue;
        int value;
        int total;

        TimeReference timeReference;

        Fsm fsm;

        const string IDLE = "Idle";
        const string VALUE_CHANGED = "ValueChanged";
        const string FINISHED = "Finished";

        FsmState updating;

        void Awake()
        {
            Assertion.AssertNotNull(bar);

            timeReference = TimeReferencePool.GetInstance().Get(timeReferenceName);

            PrepareFsm();
        }

        void PrepareFsm()
        {
            fsm = new Fsm(this.gameObject.name + ".SingleBarReputationDisplay");

            FsmState idle = fsm.AddState(IDLE);
            updating = fsm.AddState("Updating");

            updating.AddAction(new FsmDelegateAction(updating, null, UpdateByRate, null));

            idle.AddTransition(VALUE_CHANGED, updating);
            updating.AddTransition(VALUE_CHANGED, updating);
            updating.AddTransition(FINISHED, idle);

            fsm.Start(IDLE);
        }

        /// <summary>
        /// Steps by ceil(updateRate × DeltaTime) toward the target and clamps so the bar never
        /// overshoots. With a rate of 2000 and a 0.01 s frame the step is 20: going from 100 toward
        /// 110 it would reach 120, is clamped to 110, and FINISHED is sent.
        /// </summary>
        void UpdateByRate(FsmState owner)
        {
            int sign = value > displayValue ? 1 : -1;
            int drop = Mathf.CeilToInt(updateRate * timeReference.DeltaTime) * sign;
            if (sign > 0)
            {
                displayValue += drop;
                if (displayValue > value)
                    displayValue = value;
            }
            if (sign < 0)
            {
                displayValue += drop;
                if (displayValue < value)
                    displayValue = value;
            }

            UpdateDisplay();

            if (displayValue == value)
                owner.SendEvent(FINISHED);
        }

        /// <summary>
        /// Updates display immediately.
        /// </summary>
        public void UpdateDisplay(int value, int total)
        {
            // Both the drawn value and the target are set, so a running rate animation ends on its
            // next step.
            this.displayValue = value;
            this.value = value;
            this.total = total;

            Assertion.Assert(this.total > 0);

            UpdateDisplay();
        }

        void UpdateDisplay()
        {
            float ratio = (float)displayValue / total;
            this.bar.value = ratio;

            if (valueLabel != null)
                this.valueLabel.text = TextUtils.AsCommaSeparated(displayValue);

            if (percentageLabel != null)
                this.percentageLabel.text = TextUtils.ToPercentText(ratio);
        }

        /// <summary>
        /// Updates display via a rate of change.
        /// </summary>
        public void UpdateDisplayByRate(int newValue, int total)
        {
            this.value = newValue;
            this.total = total;
            Assertion.Assert(this.total > 0);
            // No event is sent when the target already equals what is drawn, so an idle bar stays
            // in Idle.
            if (value != displayValue)
            {
                fsm.SendEvent(VALUE_CHANGED);
            }
        }

        public void UpdateDisplayByRate(int newValue, int total, float duration)
        {
            Assertion.Assert(duration > 0.0f);
            // Sets the rate so the change takes about duration seconds: moving from 1000 to 400
            // over 0.5 s gives 600 / 0.5 = 1200 per second. The new rate stays in effect for later
            // calls.
            int diff = Mathf.Abs(this.displayValue - newValue);
            this.UpdateRate = diff / duration;
            UpdateDisplayByRate(newValue, total);
        }

        void Update()
        {
            this.fsm.Update();
        }

        public bool IsUpdating()
        {
            return fsm.GetCurrentState() == updating;
        }

        public float UpdateRate
        {
            get { return updateRate; }
            set
            {
                updateRate = value;
            }
        }

        public void SetValueLabelText(string text)
        {
            this.valueLabel.text = text;
        }
    }
}
