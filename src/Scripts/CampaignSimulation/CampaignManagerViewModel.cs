/*
 * Tracks a campaign calendar in which DayCount counts down from TotalDays toward zero, and derives
 * the start, last-day, election-day, day-number and week-number values from those two counts. It
 * holds the human and the AI candidate and gives each a back-reference to this manager when
 * assigned. The five commands are bound in WireCommands to the matching controller methods, with
 * this view model as sender. Write and Read save the day counts, the campaign state by name, the
 * tutorial flag and, only for deep serialization, both candidates. The derived values are never
 * saved.
 */
using System;
using System.Collections.Generic;
using Invert.StateMachine;
using UnityEngine;
using UnityEngine.UI;

public class CampaignManagerViewModel : CampaignManagerViewModelBase
{


    public const string INSTANCE_ID = "CampaignManager";
    /// <summary>
    /// Plain back-reference, not saved by Write or restored by Read; this class never sets it.
    /// </summary>
    CandidatesManagerViewModel _ParentCandidatesManager;
    public CampaignManagerViewModel(CampaignManagerControllerBase controller, Boolean initialize = true) : base(controller, initialize)
    {
    }
    public CampaignManagerViewModel()
    {
    }

    /// <summary>
    /// True only on the first day. With TotalDays 10, this holds when DayCount is 10.
    /// </summary>
    public override bool ComputeIsStart()
    {
        return this.DayCount == TotalDays;
    }

    /// <summary>
    /// DayCount 0 makes both this and ComputeIsElectionDay true. A negative DayCount makes only
    /// ComputeIsElectionDay true.
    /// </summary>
    public override bool ComputeIsLastDay()
    {
        return this.DayCount == 0;
    }

    

    public override bool ComputeIsElectionDay()
    {
        return this.DayCount <= 0 ;
    }

    /// <summary>
    /// With TotalDays 10, DayCount 10 gives day 1 and DayCount 4 gives day 7.
    /// </summary>
    public override int ComputeDayNumber()
    {
        return TotalDays - DayCount + 1;
    }

    public override int ComputeWeekNumber()
    {
        // Passes the number of days already elapsed. With TotalDays 10 and DayCount 4, that is 6,
        // which gives week 2.
        return ComputeWeekNumber(this.TotalDays - this.DayCount);
    }

    /// <summary>
    /// Integer division puts elapsed days 0 to 4 in week 1 and 5 to 9 in week 2. Because C#
    /// division truncates toward zero, -1 to -4 also give week 1.
    /// </summary>
    public static int ComputeWeekNumber(int numDays)
    {
        return (numDays / 5) + 1;
    }
    public virtual P<Int32> DayCountProperty
    {
        get { return _DayCountProperty; }
    }
    public virtual Int32 DayCount
    {
        get { return _DayCountProperty.Value; }
        set { _DayCountProperty.Value = value; }
    }
    public virtual CampaignStateMachine CampaignStateProperty
    {
        get { return _CampaignStateProperty; }
    }
    /// <summary>
    /// The state property object is cast to P&lt;State&gt; to reach its Value; the stored state
    /// object is returned and set directly.
    /// </summary>
    public virtual State CampaignState
    {
        get { return ((P<State>)_CampaignStateProperty).Value; }
        set { ((P<State>)_CampaignStateProperty).Value = value; }
    }
    public virtual P<CandidateViewModel> HumanProperty
    {
        get { return _HumanProperty; }
    }
    public virtual CandidateViewModel Human
    {
        get { return _HumanProperty.Value; }
        // The assigned candidate gets ParentCampaignManager pointed at this manager. Assigning
        // null only clears the property, and a previously assigned candidate keeps its old
        // back-reference.
        set
        {
            _HumanProperty.Value = value;
            if (value != null) value.ParentCampaignManager = this;
        }
    }
    public virtual P<CandidateViewModel> AIProperty
    {
        get { return _AIProperty; }
    }
    public virtual CandidateViewModel AI
    {
        get { return _AIProperty.Value; }
        set
        {
            _AIProperty.Value = value;
            if (value != null) value.ParentCampaignManager = this;
        }
    }
   
    public virtual P<Int32> TotalDaysProperty
    {
        get { return _TotalDaysProperty; }
    }
    public virtual Int32 TotalDays
    {
        get { return _TotalDaysProperty.Value; }
        set { _TotalDaysProperty.Value = value; }
    }
    public virtual P<Boolean> IsTutorialModeProperty
    {
        get { return _IsTutorialModeProperty; }
    }
    public virtual Boolean IsTutorialMode
    {
        get { return _IsTutorialModeProperty.Value; }
        set { _IsTutorialModeProperty.Value = value; }
    }
    public virtual P<Boolean> IsStartProperty
    {
        get { return _IsStartProperty; }
    }
    public virtual Boolean IsStart
    {
        get { return _IsStartProperty.Value; }
        set { _IsStartProperty.Value = value; }
    }
    public virtual P<Boolean> IsLastDayProperty
    {
        get { return _IsLastDayProperty; }
    }
    public virtual Boolean IsLastDay
    {
        get { return _IsLastDayProperty.Value; }
        set { _IsLastDayProperty.Value = value; }
    }
    public virtual P<Boolean> IsElectionDayProperty
    {
        get { return _IsElectionDayProperty; }
    }
    public virtual Boolean IsElectionDay
    {
        get { return _IsElectionDayProperty.Value; }
        set { _IsElectionDayProperty.Value = value; }
    }
    public virtual P<Int32> WeekNumberProperty
    {
        get { return _WeekNumberProperty; }
    }
    public virtual Int32 WeekNumber
    {
        get { return _WeekNumberProperty.Value; }
        set { _WeekNumberProperty.Value = value; }
    }
    public virtual P<Int32> DayNumberProperty
    {
        get { return _DayNumberProperty; }
    }
    public virtual Int32 DayNumber
    {
        get { return _DayNumberProperty.Value; }
        set { _DayNumberProperty.Value = value; }
    }
    
    public virtual CommandWithSender<CampaignManagerViewModel> EndDay
    {
        get
        {
            return _EndDay;
        }

        set
        {
            _EndDay = value;
        }
    }

    public virtual CommandWithSender<CampaignManagerViewModel> GoToLastDay
    {
        get
        {
            return _GoToLastDay;
        }

        set
        {
            _GoToLastDay = value;
        }
    }

    public virtual CommandWithSender<CampaignManagerViewModel> Reset
    {
        get
        {
            return _Reset;
        }

        set
        {
            _Reset = value;
        }
    }

    public virtual CommandWithSenderAndArgument<CampaignManagerViewModel, Boolean> SetTutorialMode
    {
        get
        {
            return _SetTutorialMode;
        }

        set
        {
            _SetTutorialMode = value;
        }
    }


    public virtual CommandWithSenderAndArgument<CampaignManagerViewModel, int> SetCampaignDays
    {
        get
        {
            return _SetCampaignDays;
        }

        set
        {
            _SetCampaignDays = value;
        }
    }

    public virtual CandidatesManagerViewModel ParentCandidatesManager
    {
        get
        {
            return _ParentCandidatesManager;
        }

        set
        {
            _ParentCandidatesManager = value;
        }
    }

    /// <summary>
    /// The controller must be a CampaignManagerControllerBase. Otherwise the cast yields null and
    /// the first command construction throws.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
        var typedController = controller as CampaignManagerControllerBase;
        EndDay = new CommandWithSender<CampaignManagerViewModel>(this, typedController.EndDay);
        GoToLastDay = new CommandWithSender<CampaignManagerViewModel>(this, typedController.GoToLastDay);
        Reset = new CommandWithSender<CampaignManagerViewModel>(this, typedController.Reset);
        SetTutorialMode = new CommandWithSenderAndArgument<CampaignManagerViewModel, Boolean>(this, typedController.SetTutorialMode);
        SetCampaignDays = new CommandWithSenderAndArgument<CampaignManagerViewModel, int>(this, typedController.SetCampaignDays);
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeInt("DayCount", this.DayCount);
        // The state is saved by its Name, and Read restores it with SetState from that string, so
        // the saved names must stay the same.
        stream.SerializeString("CampaignState", this.CampaignState.Name);
        // Both candidates are written only on deep serialization, and Read reads them under the
        // same condition, so the two calls stay in step.
        if (stream.DeepSerialize) stream.SerializeObject("Human", this.Human);
        if (stream.DeepSerialize) stream.SerializeObject("AI", this.AI);
        stream.SerializeInt("TotalDays", this.TotalDays);
        stream.SerializeBool("IsTutorialMode", this.IsTutorialMode);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.DayCount = stream.DeserializeInt("DayCount");
        this._CampaignStateProperty.SetState(stream.DeserializeString("CampaignState"));
        // Assigning through the Human and AI setters restores each candidate's
        // ParentCampaignManager back-reference.
        if (stream.DeepSerialize) this.Human = stream.DeserializeObject<CandidateViewModel>("Human");
        if (stream.DeepSerialize) this.AI = stream.DeserializeObject<CandidateViewModel>("AI");
        this.TotalDays = stream.DeserializeInt("TotalDays");
        this.IsTutorialMode = stream.DeserializeBool("IsTutorialMode");
    }

    public override void Unbind()
    {
        base.Unbind();
        
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_DayCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CampaignStateProperty, false, false, false, false));
        // Human and AI are the only properties here with the first flag set, and they hold
        // candidate view models rather than plain values.
        list.Add(new ViewModelPropertyInfo(_HumanProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_AIProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TotalDaysProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsTutorialModeProperty, false, false, false, false));
        // The five values produced by the Compute methods are the only properties with the last
        // flag set, and none of them is written by Write.
        list.Add(new ViewModelPropertyInfo(_IsStartProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_IsLastDayProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_IsElectionDayProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_WeekNumberProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_DayNumberProperty, false, false, false, true));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // The parameter types match the command types built in WireCommands: void where no
        // argument is taken, and Boolean or int where one is.
        list.Add(new ViewModelCommandInfo("EndDay", EndDay) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("GoToLastDay", GoToLastDay) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Reset", Reset) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("SetTutorialMode", SetTutorialMode) { ParameterType = typeof(Boolean) });
        list.Add(new ViewModelCommandInfo("SetCampaignDays", SetCampaignDays) { ParameterType = typeof(int) });
       
    }
}
