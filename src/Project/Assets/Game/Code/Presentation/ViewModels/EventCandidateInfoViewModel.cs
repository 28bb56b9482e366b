/*
 * Holds one candidate's state for one event entry: how often they have taken it, whether it is
 * locked for them, and its draw weight. The events controller sets these fields in Reset,
 * ExecuteChoice and UpdateChildEventStates. ResolveWeight combines weight and open count into a
 * single positive number.
 */
using System;
using System.Collections.Generic;

public class EventCandidateInfoViewModel : EventCandidateInfoViewModelBase
{
    public EventCandidateInfoViewModel(EventCandidateInfoControllerBase controller, bool initialize = true) : base(controller, initialize)
    {
    }
    
    public EventCandidateInfoViewModel()
    {
    }
    
    /// <summary>
    /// Each opening subtracts one from the weight, with a floor of 0.01 so the result stays
    /// positive. Weight 4 with OpenCount 1 gives 3, while OpenCount 4 or more gives 0.01. A doubled
    /// child weight of 8 with OpenCount 0 gives 8. The tolerant comparison also counts results that
    /// sit just above zero from float rounding as zero.
    /// </summary>
    public float ResolveWeight()
    {
        float num = this.Weight - (float)OpenCount;
        if (Comparison.TolerantLesserThanOrEquals(num, 0f))
        {
            return 0.01f;
        }
        return num;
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
    
    public virtual P<int> OpenCountProperty
    {
        get
        {
            return _OpenCountProperty;
        }
    }
    
    public virtual int OpenCount
    {
        get
        {
            return _OpenCountProperty.Value;
        }
        set
        {
            _OpenCountProperty.Value = value;
        }
    }
    
    public virtual P<bool> LockedProperty
    {
        get
        {
            return _LockedProperty;
        }
    }
    
    public virtual bool Locked
    {
        get
        {
            return _LockedProperty.Value;
        }
        set
        {
            _LockedProperty.Value = value;
        }
    }
    
    public virtual P<float> WeightProperty
    {
        get
        {
            return _WeightProperty;
        }
    }
    
    public virtual float Weight
    {
        get
        {
            return _WeightProperty.Value;
        }
        set
        {
            _WeightProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Link to the owning entry; it is not serialized by Write.
    /// </summary>
    private EventEntryViewModel _ParentEventEntry;
    
    public virtual EventEntryViewModel ParentEventEntry
    {
        get
        {
            return _ParentEventEntry;
        }
        set
        {
            _ParentEventEntry = value;
        }
    }
    
    protected override void WireCommands(Controller controller)
    {
    }
    
    /// <summary>
    /// Writes the four fields under named keys, and Read reads back the same keys. Renaming a key
    /// here without renaming it in Read would stop saved values from loading.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("CandidateId", this.CandidateId);
        stream.SerializeInt("OpenCount", this.OpenCount);
        stream.SerializeBool("Locked", this.Locked);
        stream.SerializeFloat("Weight", this.Weight);
    }
    
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.CandidateId = stream.DeserializeString("CandidateId");
        this.OpenCount = stream.DeserializeInt("OpenCount");
        this.Locked = stream.DeserializeBool("Locked");
        this.Weight = stream.DeserializeFloat("Weight");
    }
    
    public override void Unbind()
    {
        base.Unbind();
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_OpenCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LockedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_WeightProperty, false, false, false, false));
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
