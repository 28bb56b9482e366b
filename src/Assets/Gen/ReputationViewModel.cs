/*
 * Holds one candidate's reputation in a district. The value is capped above by the district's
 * Population and floored at zero. IncreaseValue and DecreaseValue bound the new value, snapshot
 * the old one into the previous fields, store it, and then increment change counters on the parent
 * district and on each of its funds. A candidate owns the district when its value is above half
 * the population. WireCommands binds five commands to a ReputationControllerBase, and FillCommands
 * publishes them with their parameter types. ParentDistrict is not serialized and has to be
 * reassigned after Read.
 */
using System.Collections.Generic;
using UnityEngine;

// @Start(header)
// @End

public class ReputationViewModel : ReputationViewModelBase
{
    // @Start(members)

    private DistrictViewModel _ParentDistrict;

    // @End

    public ReputationViewModel(ReputationControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
        // @Start(constructor)
        // @End
    }

    public ReputationViewModel()
    {
        // @Start(paramLessConstructor)
        // @End
    }

    #region Functions

    /// <summary>
    /// Only the upper bound applies here: with Value 40, increaseValue 30 and Population 60 the
    /// stored value is 60. The snapshot comes before the assignment, so PreviousValue keeps 40.
    /// Notification comes last, so the counters change only after Value holds the new number.
    /// </summary>
    public void IncreaseValue(int increaseValue)
    {
        int newValue = Value + increaseValue;
        if (newValue > ParentDistrict.Population)
        {
            newValue = ParentDistrict.Population;
        }

        UpdatePreviousValue();

        Value = newValue;

        NotifyReputationChangeByModel();
    }

    /// <summary>
    /// Only the lower bound applies here: Value 10 minus 25 becomes 0. The order is the same as in
    /// IncreaseValue: snapshot, assign, notify.
    /// </summary>
    public void DecreaseValue(int decreaseValue)
    {
        int newValue = Value - decreaseValue;
        if (newValue < 0)
        {
            newValue = 0;
        }

        UpdatePreviousValue();

        Value = newValue;

        NotifyReputationChangeByModel();
    }

    /// <summary>
    /// Marks the change by incrementing ReputationChangedSignal and OwnershipSignal on the
    /// district, then ReputationUpdateSignal on every entry of ParentDistrict.Funds. An empty Funds
    /// list only skips the loop.
    /// </summary>
    private void NotifyReputationChangeByModel()
    {
        ParentDistrict.ReputationChangedSignal++;
        ParentDistrict.OwnershipSignal++;
        
        for (int i = 0; i < ParentDistrict.Funds.Count; i++)
		{
            ParentDistrict.Funds[i].ReputationUpdateSignal++;
        }
    }

    /// <summary>
    /// Unlike the relationship version, this copies only into this object's own fields and reaches
    /// no other view model.
    /// </summary>
    public void UpdatePreviousValue()
    {
        PreviousValue = Value;
        PreviousCaptureValue = Value;
    }

    public bool OwnsDistrict
    {
        get { return DoesOwnDistrict(Value); }
    }

    /// <summary>
    /// Strict-majority test. Because &gt;&gt; binds tighter than &gt;, the value is compared with
    /// Population &gt;&gt; 1, which is half the population rounded down when the population is
    /// non-negative. With Population 101 the threshold is 50, so 51 owns. With Population 100 the
    /// threshold is also 50: a value of 50 does not own and 51 does. The parameter lets callers
    /// test any value; OwnsDistrict passes the current one.
    /// </summary>
    public bool DoesOwnDistrict(int reputationValue)
    {
        return (reputationValue > ParentDistrict.Population >> 1);
    }

    /// <summary>
    /// Walks from the district up to the model center's CandidatesManager and looks the candidate
    /// up by CandidateId; every link on that path and the candidate found must be non-null.
    /// </summary>
    public string CandidateOwnerName
    {
        get { 
            return ParentDistrict.ParentDistrictsManager.ParentModelCenter.CandidatesManager.FindCandidate(CandidateId).Name;
        }
    }

    /// <summary>
    /// Delegates to ParentDistrict.FindOpponentReputation with this object's CandidateId.
    /// </summary>
    public ReputationViewModel Opponent
    {
        get { 
            return ParentDistrict.FindOpponentReputation(CandidateId);
        }
    }

    #endregion // Functions

    public virtual P<string> CandidateIdProperty
    {
        get { return _CandidateIdProperty; }
    }

    public virtual string CandidateId
    {
        get { return _CandidateIdProperty.Value; }
        set { _CandidateIdProperty.Value = value; }
    }

    public virtual P<int> ValueProperty
    {
        get { return _ValueProperty; }
    }

    public virtual int Value
    {
        get { return _ValueProperty.Value; }
        set { _ValueProperty.Value = value; }
    }

    public virtual P<int> PreviousValueProperty
    {
        get { return _PreviousValueProperty; }
    }

    public virtual int PreviousValue
    {
        get { return _PreviousValueProperty.Value; }
        set { _PreviousValueProperty.Value = value; }
    }

    public virtual P<int> ViewSignalProperty
    {
        get { return _ViewSignalProperty; }
    }

    public virtual int ViewSignal
    {
        get { return _ViewSignalProperty.Value; }
        set { _ViewSignalProperty.Value = value; }
    }

    public virtual P<int> PreviousCaptureValueProperty
    {
        get { return _PreviousCaptureValueProperty; }
    }

    public virtual int PreviousCaptureValue
    {
        get { return _PreviousCaptureValueProperty.Value; }
        set { _PreviousCaptureValueProperty.Value = value; }
    }

    public virtual CommandWithSenderAndArgument<ReputationViewModel, int> Increase
    {
        get { return _Increase; }
        set { _Increase = value; }
    }

    public virtual CommandWithSenderAndArgument<ReputationViewModel, int> Decrease
    {
        get { return _Decrease; }
        set { _Decrease = value; }
    }

    public virtual CommandWithSenderAndArgument<ReputationViewModel, int> IncreaseSilently
    {
        get { return _IncreaseSilently; }
        set { _IncreaseSilently = value; }
    }

    public virtual CommandWithSenderAndArgument<ReputationViewModel, int> DecreaseSilently
    {
        get { return _DecreaseSilently; }
        set { _DecreaseSilently = value; }
    }

    public virtual CommandWithSender<ReputationViewModel> CheckForNotifications
    {
        get { return _CheckForNotifications; }
        set { _CheckForNotifications = value; }
    }

    public virtual DistrictViewModel ParentDistrict
    {
        get { return _ParentDistrict; }
        set
        {
            _ParentDistrict = value;
        }
    }

    /// <summary>
    /// The controller is cast with as, so a controller of another type yields null and the first
    /// access to ctrl throws. Each command pairs this view model, as sender, with the controller
    /// method of the same name.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
        var ctrl = controller as ReputationControllerBase;

        Increase = new CommandWithSenderAndArgument<ReputationViewModel, int>(this, ctrl.Increase);
        Decrease = new CommandWithSenderAndArgument<ReputationViewModel, int>(this, ctrl.Decrease);
        IncreaseSilently = new CommandWithSenderAndArgument<ReputationViewModel, int>(this, ctrl.IncreaseSilently);
        DecreaseSilently = new CommandWithSenderAndArgument<ReputationViewModel, int>(this, ctrl.DecreaseSilently);
        CheckForNotifications = new CommandWithSender<ReputationViewModel>(this, ctrl.CheckForNotifications);
    }

    /// <summary>
    /// ViewSignal is written along with the values; ParentDistrict and the commands are not.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("CandidateId", CandidateId);
        stream.SerializeInt("Value", Value);
        stream.SerializeInt("PreviousValue", PreviousValue);
        stream.SerializeInt("ViewSignal", ViewSignal);
        stream.SerializeInt("PreviousCaptureValue", PreviousCaptureValue);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        CandidateId = stream.DeserializeString("CandidateId");
        Value = stream.DeserializeInt("Value");
        PreviousValue = stream.DeserializeInt("PreviousValue");
        ViewSignal = stream.DeserializeInt("ViewSignal");
        PreviousCaptureValue = stream.DeserializeInt("PreviousCaptureValue");
    }

    public override void Unbind()
    {
        base.Unbind();

        // @Start(unbind)
        // @End
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PreviousValueProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ViewSignalProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PreviousCaptureValueProperty, false, false, false, false));

        // @Start(props)
        // @End
    }

    /// <summary>
    /// The four value-changing commands are listed with an int parameter. CheckForNotifications
    /// uses typeof(void) to mark that it takes none.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Increase", Increase) { ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("Decrease", Decrease) { ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("IncreaseSilently", IncreaseSilently) { ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("DecreaseSilently", DecreaseSilently) { ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("CheckForNotifications", CheckForNotifications) { ParameterType = typeof(void) });

        // @Start(commands)
        // @End
    }

    // @Start(footer)
    // @End
}
