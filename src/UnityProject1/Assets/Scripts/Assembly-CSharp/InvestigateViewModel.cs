/*
 * Keeps an integer Budget and a boolean Exposed as inherited observable holders and binds two
 * commands to the controller supplied at wiring time. The plain properties are thin views on each
 * holder's Value, so setting Exposed and setting ExposedProperty.Value are the same change. Write
 * and Read carry both values by key after the base class's data. FillProperties and FillCommands
 * list them after the base entries. Only Budget has a setter command; Exposed changes only when
 * code assigns it or Read restores it.
 */
using System.Collections.Generic;
public class InvestigateViewModel : InvestigateViewModelBase
{
    public InvestigateViewModel( InvestigateControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public InvestigateViewModel()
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

    public virtual P<bool> ExposedProperty { get { return _ExposedProperty; } }
    public virtual bool Exposed
    {
        get
        {
            return _ExposedProperty.Value;
        }
        set
        {
            _ExposedProperty.Value = value;
        }
    }

    public virtual CommandWithSenderAndArgument<InvestigateViewModel, int> SetBudget { get { return _SetBudget; } set { _SetBudget = value; } }
    public virtual CommandWithSender<InvestigateViewModel> DoInvestigate { get { return _DoInvestigate; } set { _DoInvestigate = value; } }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // Requires an InvestigateControllerBase. If the cast yields null, building SetBudget or
        // DoInvestigate throws.
        var concrete = controller as InvestigateControllerBase;

        SetBudget = new CommandWithSenderAndArgument<InvestigateViewModel, int>( this, concrete.SetBudget );
        DoInvestigate = new CommandWithSender<InvestigateViewModel>( this, concrete.DoInvestigate );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeInt( "Budget", Budget );
        stream.SerializeBool( "Exposed", Exposed );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        Budget = stream.DeserializeInt( "Budget" );
        // The key order mirrors Write: Budget, then Exposed, both after the base data. Keep the
        // two methods in step when adding a property.
        Exposed = stream.DeserializeBool( "Exposed" );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
        list.Add( new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_ExposedProperty, false, false, false, false)); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) }); 
        list.Add( new ViewModelCommandInfo("DoInvestigate", DoInvestigate) { ParameterType = typeof(void) }); 
    }
}
