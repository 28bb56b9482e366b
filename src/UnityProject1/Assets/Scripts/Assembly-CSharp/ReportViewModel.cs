/*
 * Holds Budget and ReputationChange as inherited observable holders and exposes one argument-free
 * command, DoReport, which passes the call to the controller. Each plain property reads or writes
 * its holder's Value. Write and Read carry both ints by key after the base data. FillProperties
 * and FillCommands list them after the base entries.
 */
using System.Collections.Generic;
public class ReportViewModel : ReportViewModelBase
{
    public ReportViewModel( ReportControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public ReportViewModel()
        : base()
    {
    }

    /// <summary>
    /// No setter command is wired for Budget here. It changes only when code assigns the property
    /// or its holder, or when Read restores it.
    /// </summary>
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

    public virtual CommandWithSender<ReportViewModel> DoReport { get { return _DoReport; } set { _DoReport = value; } }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // The controller must be a ReportControllerBase. Otherwise the cast yields null, and
        // creating DoReport throws.
        var concrete = controller as ReportControllerBase;

        DoReport = new CommandWithSender<ReportViewModel>( this, concrete.DoReport );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeInt( "Budget", Budget );
        stream.SerializeInt( "ReputationChange", ReputationChange );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        Budget = stream.DeserializeInt( "Budget" );
        ReputationChange = stream.DeserializeInt( "ReputationChange" );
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
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("DoReport", DoReport) { ParameterType = typeof(void) }); 
    }
}
