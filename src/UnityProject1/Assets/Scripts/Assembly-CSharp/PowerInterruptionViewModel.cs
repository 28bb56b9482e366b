/*
 * Holds a budget, a count of protected voters and a saved percentage as inherited observable
 * holders. It binds two commands to the controller supplied at wiring time. The plain properties
 * read and write each holder's Value directly. Write and Read carry the three values by key after
 * the base data, with the percentage going through the float serializer calls. The Fill methods
 * list the three properties and two commands after the base entries.
 */
using System.Collections.Generic;
public class PowerInterruptionViewModel : PowerInterruptionViewModelBase
{
    public PowerInterruptionViewModel( PowerInterruptionControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public PowerInterruptionViewModel()
        : base()
    {
    }

    public virtual P<int> BudgetProperty { get { return _BudgetProperty; } }
    public virtual int Budget
    {
        get
        {
            return _BudgetProperty.Value;
        }
        set
        {
            _BudgetProperty.Value = value;
        }
    }

    public virtual P<int> ProtectedVotersProperty { get { return _ProtectedVotersProperty; } }
    public virtual int ProtectedVoters
    {
        get
        {
            return _ProtectedVotersProperty.Value;
        }
        set
        {
            _ProtectedVotersProperty.Value = value;
        }
    }

    /// <summary>
    /// The value is stored and serialized as a float, and nothing here bounds it. Whether it holds
    /// a fraction such as 0.25 or a figure such as 25 depends on whoever assigns it.
    /// </summary>
    public virtual P<float> SavedPercentageProperty { get { return _SavedPercentageProperty; } }
    public virtual float SavedPercentage
    {
        get
        {
            return _SavedPercentageProperty.Value;
        }
        set
        {
            _SavedPercentageProperty.Value = value;
        }
    }

    public virtual CommandWithSenderAndArgument<PowerInterruptionViewModel, int> SetBudget { get { return _SetBudget; } set { _SetBudget = value; } }
    public virtual CommandWithSender<PowerInterruptionViewModel> DoPowerInterruption { get { return _DoPowerInterruption; } set { _DoPowerInterruption = value; } }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // The controller must be a PowerInterruptionControllerBase. Otherwise concrete is null,
        // and building SetBudget or DoPowerInterruption throws.
        var concrete = controller as PowerInterruptionControllerBase;

        SetBudget = new CommandWithSenderAndArgument<PowerInterruptionViewModel, int>( this, concrete.SetBudget );
        DoPowerInterruption = new CommandWithSender<PowerInterruptionViewModel>( this, concrete.DoPowerInterruption );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeInt( "Budget", Budget );
        stream.SerializeInt( "ProtectedVoters", ProtectedVoters );
        // SavedPercentage uses the float pair of calls, unlike the two ints. Changing its type
        // means changing both this call and the DeserializeFloat call in Read.
        stream.SerializeFloat( "SavedPercentage", SavedPercentage );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        Budget = stream.DeserializeInt( "Budget" );
        ProtectedVoters = stream.DeserializeInt( "ProtectedVoters" );
        SavedPercentage = stream.DeserializeFloat( "SavedPercentage" );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
        list.Add( new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_ProtectedVotersProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_SavedPercentageProperty, false, false, false, false)); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) }); 
        list.Add( new ViewModelCommandInfo("DoPowerInterruption", DoPowerInterruption) { ParameterType = typeof(void) }); 
    }
}
