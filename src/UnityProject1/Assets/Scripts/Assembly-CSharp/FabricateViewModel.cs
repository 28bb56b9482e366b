/*
 * Keeps one integer, Budget, for binding and exposes two commands that pass calls on to the
 * controller given at wiring time. Budget reads and writes go straight through the inherited
 * P<int> holder, so anything observing BudgetProperty sees each assignment. Write and Read store
 * and restore Budget under the key "Budget" after the base class has handled its own data.
 * FillProperties and FillCommands add this class's entries after the base entries.
 */
using System.Collections.Generic;
public class FabricateViewModel : FabricateViewModelBase
{
    public FabricateViewModel( FabricateControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public FabricateViewModel()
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

    public virtual CommandWithSenderAndArgument<FabricateViewModel, int> SetBudget { get { return _SetBudget; } set { _SetBudget = value; } }
    public virtual CommandWithSender<FabricateViewModel> DoFabricate { get { return _DoFabricate; } set { _DoFabricate = value; } }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // The controller must be a FabricateControllerBase. Otherwise the cast gives null, and
        // creating either command below throws when it binds the method group on a null instance.
        var concrete = controller as FabricateControllerBase;

        SetBudget = new CommandWithSenderAndArgument<FabricateViewModel, int>( this, concrete.SetBudget );
        DoFabricate = new CommandWithSender<FabricateViewModel>( this, concrete.DoFabricate );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeInt( "Budget", Budget );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        Budget = stream.DeserializeInt( "Budget" );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
        list.Add( new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false)); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) }); 
        list.Add( new ViewModelCommandInfo("DoFabricate", DoFabricate) { ParameterType = typeof(void) }); 
    }
}
