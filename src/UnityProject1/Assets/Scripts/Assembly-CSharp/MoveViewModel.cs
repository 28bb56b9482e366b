/*
 * Exposes two argument-free commands, DoMove and DoExtraMove. Each passes the call to the
 * controller method of the same name, with this view model as sender. It adds no serialized or
 * listed properties of its own. ParentStaffActionsManager is an auto-property that Write, Read and
 * FillProperties leave out.
 */
using System.Collections.Generic;
public class MoveViewModel : MoveViewModelBase
{
    public MoveViewModel( MoveControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public MoveViewModel()
        : base()
    {
    }

    public virtual CommandWithSender<MoveViewModel> DoMove { get { return _DoMove; } set { _DoMove = value; } }
    public virtual CommandWithSender<MoveViewModel> DoExtraMove { get { return _DoExtraMove; } set { _DoExtraMove = value; } }

    /// <summary>
    /// This reference is not written out, so a MoveViewModel filled by Read has it null until
    /// something assigns it.
    /// </summary>
    public virtual StaffActionsManagerViewModel ParentStaffActionsManager
    {
        get;
        set;
    }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // The controller must be a MoveControllerBase. A null cast result makes both command
        // constructions throw.
        var concrete = controller as MoveControllerBase;

        DoMove = new CommandWithSender<MoveViewModel>( this, concrete.DoMove );
        DoExtraMove = new CommandWithSender<MoveViewModel>( this, concrete.DoExtraMove );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("DoMove", DoMove) { ParameterType = typeof(void) }); 
        list.Add( new ViewModelCommandInfo("DoExtraMove", DoExtraMove) { ParameterType = typeof(void) }); 
    }
}
