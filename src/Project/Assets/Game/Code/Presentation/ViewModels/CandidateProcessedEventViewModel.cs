/*
 * Records, for one candidate, the day numbers on which that candidate completed an event. The
 * events controller adds today's number in ExecuteChoice and checks it with Contains, so a human
 * candidate gets at most one event per day.
 */
using System.Collections.Generic;

public class CandidateProcessedEventViewModel : CandidateProcessedEventViewModelBase
{
    public CandidateProcessedEventViewModel(CandidateProcessedEventControllerBase controller, bool initialize = true) : base(controller, initialize)
    {
    }
    
    public CandidateProcessedEventViewModel()
    {
    }
    
    /// <summary>
    /// Scans from the newest entry backward. With DayNumbers [1, 3], a query for 3 matches on the
    /// first check, while a query for 2 returns false; an empty list also returns false.
    /// </summary>
    public bool Contains(int dayNumber)
    {
        for (int i = DayNumbers.Count - 1; i >= 0; i--)
        {
            int num = this.DayNumbers[i];
            if (dayNumber == num)
            {
                return true;
            }
        }
        return false;
    }
    
    public virtual P<string> CandidateIdProperty
    {
        get
        {
            return _CandidateIdProperty;
        }
    }
    
    public virtual string CandidateId
    {
        get
        {
            return _CandidateIdProperty.Value;
        }
        set
        {
            _CandidateIdProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<int> DayNumbers
    {
        get
        {
            return _DayNumbersProperty;
        }
    }
    
    private EventsSystemViewModel _ParentEventsSystem;
    
    public virtual EventsSystemViewModel ParentEventsSystem
    {
        get
        {
            return _ParentEventsSystem;
        }
        set
        {
            _ParentEventsSystem = value;
        }
    }
    
    protected override void WireCommands(Controller controller)
    {
    }
    
    /// <summary>
    /// Writes CandidateId under the key CandidateId, which Read expects; ParentEventsSystem is not
    /// written.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("CandidateId", this.CandidateId);
    }
    
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.CandidateId = stream.DeserializeString("CandidateId");
    }
    
    public override void Unbind()
    {
        base.Unbind();
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DayNumbersProperty, false, true, false, false));
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
