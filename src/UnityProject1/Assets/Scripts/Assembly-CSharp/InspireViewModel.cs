/*
 * Keeps one integer, Budget, as an inherited observable holder and binds two commands to the
 * controller supplied at wiring time. SetBudget carries an int argument and DoInspire carries
 * none, and both send this view model as sender. Write and Read move Budget under the key "Budget"
 * after the base data. The Fill methods append the property and the two commands after the base
 * entries.
 */
using System.Collections.Generic;
public class InspireViewModel : InspireViewModelBase
{
    public InspireViewModel( InspireControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public InspireViewModel()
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

    public virtual CommandWithSenderAndArgument<InspireViewModel, int> SetBudget { get { return _SetBudget; } set { _SetBudget = value; } }
    public virtual CommandWithSender<InspireViewModel> DoInspire { get { return _DoInspire; } set { _DoInspire = value; } }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // The controller must be an InspireControllerBase. Otherwise concrete is null, and
        // creating the commands below throws.
        var concrete = controller as InspireControllerBase;

        SetBudget = new CommandWithSenderAndArgument<InspireViewModel, int>( this, concrete.SetBudget );
        DoInspire = new CommandWithSender<InspireViewModel>( this, concrete.DoInspire );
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
        // Entries follow the base's in declaration order: SetBudget with an int argument, then
        // DoInspire with none.
        list.Add( new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) }); 
        list.Add( new ViewModelCommandInfo("DoInspire", DoInspire) { ParameterType = typeof(void) }); 
    }
}
