/*
 * Defines a campaign flow with four states that only moves forward: CampaignStart, then DayToDay,
 * then LastDay, then ElectionDay. The machine creates one trigger per step and one instance per
 * state on first use. Compose then wires them together: each state gets a reference back to the
 * machine, a StateTransition to the next state, and a mapping from the machine's trigger to that
 * transition, and is then appended to the list passed in. StartState returns the same cached
 * CampaignStart that Compose wires, so the machine begins at the head of the chain. ElectionDay
 * has no outgoing transition, so it ends the chain.
 */
using Invert.StateMachine;
using System.Collections.Generic;
using UnityEngine;
using Invert;
using UnityEngine.UI;

public class CampaignStateMachineBase : StateMachine
{

    /// <summary>
    /// Triggers are cached and created on first access by the matching properties below. Each one
    /// holds this machine and the same name string that Compose uses for its transition.
    /// </summary>
    private StateMachineTrigger _StartDayToDay;
    private StateMachineTrigger _StartLastDay;
    private StateMachineTrigger _StartElection;
    /// <summary>
    /// State instances are cached and reused by the getters, so the objects Compose wires are the
    /// same ones that StartState and other callers receive.
    /// </summary>
    private CampaignStart _CampaignStart;
    private DayToDay _DayToDay;
    private LastDay _LastDay;
    private ElectionDay _ElectionDay;

    /// <summary>
    /// vm and propertyName pass straight to the base constructor. Nothing else is set up here,
    /// because triggers and states are created on first use.
    /// </summary>
    public CampaignStateMachineBase(ViewModel vm, string propertyName) : base(vm, propertyName)
    {
    }

    public virtual StateMachineTrigger StartDayToDay
    {
        get
        {
            // The trigger is created once and then reused, so every caller gets the same object
            // that Compose registers on CampaignStart.
            if (_StartDayToDay == null)
            {
                _StartDayToDay = new StateMachineTrigger(this, "StartDayToDay");
            }
            return _StartDayToDay;
        }
    }
    public virtual StateMachineTrigger StartLastDay
    {
        get
        {
            if (_StartLastDay == null)
            {
                _StartLastDay = new StateMachineTrigger(this, "StartLastDay");
            }
            return _StartLastDay;
        }
    }
    public virtual StateMachineTrigger StartElection
    {
        get
        {
            if (_StartElection == null)
            {
                _StartElection = new StateMachineTrigger(this, "StartElection");
            }
            return _StartElection;
        }
    }
    /// <summary>
    /// This is the entry point of the chain, and reading it creates CampaignStart if it does not
    /// exist yet.
    /// </summary>
    public override State StartState
    {
        get
        {
            return CampaignStart;
        }
    }
    public virtual CampaignStart CampaignStart
    {
        get
        {
            if (_CampaignStart == null)
            {
                _CampaignStart = new CampaignStart();
            }
            return _CampaignStart;
        }
    }
    public virtual DayToDay DayToDay
    {
        get
        {
            if (_DayToDay == null)
            {
                _DayToDay = new DayToDay();
            }
            return _DayToDay;
        }
    }
    public virtual LastDay LastDay
    {
        get
        {
            if (_LastDay == null)
            {
                _LastDay = new LastDay();
            }
            return _LastDay;
        }
    }
    public virtual ElectionDay ElectionDay
    {
        get
        {
            if (_ElectionDay == null)
            {
                _ElectionDay = new ElectionDay();
            }
            return _ElectionDay;
        }
    }

    public override void Compose(List<State> states)
    {
        // Base composition runs first, and then the four states are appended in chain order.
        base.Compose(states);

        CampaignStart.StateMachine = this;
        // Each step follows the same pattern: set the machine, build the transition from this
        // state to the next, register the machine's trigger on the state against that transition,
        // and add the state. For example, StartDayToDay is registered on CampaignStart against the
        // transition whose target is DayToDay.
        CampaignStart.StartDayToDay = new StateTransition("StartDayToDay", CampaignStart, DayToDay);
        CampaignStart.AddTrigger(StartDayToDay, CampaignStart.StartDayToDay);
        states.Add(CampaignStart);
        DayToDay.StateMachine = this;
        DayToDay.StartLastDay = new StateTransition("StartLastDay", DayToDay, LastDay);
        DayToDay.AddTrigger(StartLastDay, DayToDay.StartLastDay);
        states.Add(DayToDay);
        LastDay.StateMachine = this;
        LastDay.StartElection = new StateTransition("StartElection", LastDay, ElectionDay);
        LastDay.AddTrigger(StartElection, LastDay.StartElection);
        states.Add(LastDay);
        // ElectionDay gets only its machine reference, and no transition or trigger is set on it.
        ElectionDay.StateMachine = this;
        states.Add(ElectionDay);
    }
}

public class CampaignStart : State
{

    /// <summary>
    /// This is assigned by CampaignStateMachineBase.Compose and stays null until then.
    /// </summary>
    private StateTransition _StartDayToDay;
    public CampaignStart()
    {
    }

    public virtual StateTransition StartDayToDay
    {
        get
        {
            return _StartDayToDay;
        }
        set
        {
            _StartDayToDay = value;
        }
    }
    /// <summary>
    /// The name is a fixed string equal to the class name, and the other three states follow the
    /// same convention.
    /// </summary>
    public override string Name
    {
        get
        {
            return "CampaignStart";
        }
    }


    /// <summary>
    /// Hands Transition the value that Compose stored in StartDayToDay, which is null if Compose
    /// has not run.
    /// </summary>
    private void StartDayToDayTransition()
    {
        Transition(StartDayToDay);
    }
}

public class DayToDay : State
{

    private StateTransition _StartLastDay;
    public DayToDay()
    {
    }

    public virtual StateTransition StartLastDay
    {
        get
        {
            return _StartLastDay;
        }
        set
        {
            _StartLastDay = value;
        }
    }
    public override string Name
    {
        get
        {
            return "DayToDay";
        }
    }


    private void StartLastDayTransition()
    {
        Transition(StartLastDay);
    }
}

public class LastDay : State
{

    private StateTransition _StartElection;
    public LastDay()
    {
    }

    public virtual StateTransition StartElection
    {
        get
        {
            return _StartElection;
        }
        set
        {
            _StartElection = value;
        }
    }
    public override string Name
    {
        get
        {
            return "LastDay";
        }
    }


    private void StartElectionTransition()
    {
        Transition(StartElection);
    }
}

public class ElectionDay : State
{

    public ElectionDay()
    {
    }
    public override string Name
    {
        get
        {
            return "ElectionDay";
        }
    }

}
