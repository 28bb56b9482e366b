/*
 * Holds a budget and three reputation figures as inherited observable holders: the change, its
 * minimum and its maximum. It binds three commands to the controller supplied at wiring time. Each
 * int property is a thin view on its holder's Value, so changes are seen by anything observing the
 * holder. Write and Read move the four ints by key after the base data. FillProperties and
 * FillCommands add them, and the three commands, after the base entries.
 */
using System.Collections.Generic;
public class PeoplePowerViewModel : PeoplePowerViewModelBase
{
    public PeoplePowerViewModel( PeoplePowerControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public PeoplePowerViewModel()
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

    public virtual P<int> ReputationChangeProperty { get { return _ReputationChangeProperty; } }
    public virtual int ReputationChange
    {
        get
        {
            return _ReputationChangeProperty.Value;
        }
        set
        {
            _ReputationChangeProperty.Value = value;
        }
    }

    /// <summary>
    /// Each of the three reputation setters stores its value as given. Any ordering between
    /// minimum, actual and maximum is up to whoever assigns them. Nothing here, for instance, stops
    /// MinReputationChange of 5 sitting beside MaxReputationChange of 3.
    /// </summary>
    public virtual P<int> MinReputationChangeProperty { get { return _MinReputationChangeProperty; } }
    public virtual int MinReputationChange
    {
        get
        {
            return _MinReputationChangeProperty.Value;
        }
        set
        {
            _MinReputationChangeProperty.Value = value;
        }
    }

    public virtual P<int> MaxReputationChangeProperty { get { return _MaxReputationChangeProperty; } }
    public virtual int MaxReputationChange
    {
        get
        {
            return _MaxReputationChangeProperty.Value;
        }
        set
        {
            _MaxReputationChangeProperty.Value = value;
        }
    }

    public virtual CommandWithSenderAndArgument<PeoplePowerViewModel, int> SetBudget { get { return _SetBudget; } set { _SetBudget = value; } }
    public virtual CommandWithSenderAndArgument<PeoplePowerViewModel, int> SetLogistics { get { return _SetLogistics; } set { _SetLogistics = value; } }
    public virtual CommandWithSender<PeoplePowerViewModel> DoPeoplePower { get { return _DoPeoplePower; } set { _DoPeoplePower = value; } }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // Requires a PeoplePowerControllerBase. If the cast yields null, creating any of the three
        // commands below throws.
        var concrete = controller as PeoplePowerControllerBase;

        SetBudget = new CommandWithSenderAndArgument<PeoplePowerViewModel, int>( this, concrete.SetBudget );
        // SetLogistics has the same shape as SetBudget, an int argument with this view model as
        // sender, but it calls a separate controller method.
        SetLogistics = new CommandWithSenderAndArgument<PeoplePowerViewModel, int>( this, concrete.SetLogistics );
        DoPeoplePower = new CommandWithSender<PeoplePowerViewModel>( this, concrete.DoPeoplePower );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeInt( "Budget", Budget );
        stream.SerializeInt( "ReputationChange", ReputationChange );
        stream.SerializeInt( "MinReputationChange", MinReputationChange );
        // The four keys are written in declaration order after base.Write. Read restores them in
        // the same order, so keep the two methods in step when adding or removing a value.
        stream.SerializeInt( "MaxReputationChange", MaxReputationChange );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        Budget = stream.DeserializeInt( "Budget" );
        ReputationChange = stream.DeserializeInt( "ReputationChange" );
        MinReputationChange = stream.DeserializeInt( "MinReputationChange" );
        MaxReputationChange = stream.DeserializeInt( "MaxReputationChange" );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
        list.Add( new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_ReputationChangeProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_MinReputationChangeProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_MaxReputationChangeProperty, false, false, false, false)); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) }); 
        list.Add( new ViewModelCommandInfo("SetLogistics", SetLogistics) { ParameterType = typeof(int) }); 
        // Commands are listed in declaration order. SetLogistics gets ParameterType int, like
        // SetBudget, and DoPeoplePower takes no argument.
        list.Add( new ViewModelCommandInfo("DoPeoplePower", DoPeoplePower) { ParameterType = typeof(void) }); 
    }
}
