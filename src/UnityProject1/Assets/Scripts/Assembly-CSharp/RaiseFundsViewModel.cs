/*
 * Keeps one integer, ExpectedFundsRaised, as an inherited observable holder and exposes one
 * argument-free command, DoRaiseFunds, which passes the call to the controller. There is no setter
 * command, so the expected amount changes only when code assigns it or Read restores it under the
 * key "ExpectedFundsRaised". ParentStaffActionsManager is an auto-property that none of these
 * methods read or write.
 */
using System.Collections.Generic;
public class RaiseFundsViewModel : RaiseFundsViewModelBase
{
    public RaiseFundsViewModel( RaiseFundsControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public RaiseFundsViewModel()
        : base()
    {
    }

    public virtual P<int> ExpectedFundsRaisedProperty { get { return _ExpectedFundsRaisedProperty; } }
    public virtual int ExpectedFundsRaised
    {
        get
        {
            return _ExpectedFundsRaisedProperty.Value;
        }
        set
        {
            _ExpectedFundsRaisedProperty.Value = value;
        }
    }

    public virtual CommandWithSender<RaiseFundsViewModel> DoRaiseFunds { get { return _DoRaiseFunds; } set { _DoRaiseFunds = value; } }

    /// <summary>
    /// This reference is left out of Write, Read and FillProperties, so a view model filled by Read
    /// has it null until something assigns it.
    /// </summary>
    public virtual StaffActionsManagerViewModel ParentStaffActionsManager
    {
        get;
        set;
    }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // Requires a RaiseFundsControllerBase. A null cast result makes building DoRaiseFunds
        // throw.
        var concrete = controller as RaiseFundsControllerBase;

        DoRaiseFunds = new CommandWithSender<RaiseFundsViewModel>( this, concrete.DoRaiseFunds );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeInt( "ExpectedFundsRaised", ExpectedFundsRaised );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        ExpectedFundsRaised = stream.DeserializeInt( "ExpectedFundsRaised" );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
        list.Add( new ViewModelPropertyInfo(_ExpectedFundsRaisedProperty, false, false, false, false)); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("DoRaiseFunds", DoRaiseFunds) { ParameterType = typeof(void) }); 
    }
}
