/*
 * Carries no state of its own and exposes one argument-free command, DoHop, which passes the call
 * to the controller's DoHop with this view model as sender. Write, Read, Unbind and FillProperties
 * only defer to the base class, so the serialized and listed data are exactly the base's.
 */
using System.Collections.Generic;
public class HopViewModel : HopViewModelBase
{
    public HopViewModel( HopControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public HopViewModel()
        : base()
    {
    }

    public virtual CommandWithSender<HopViewModel> DoHop { get { return _DoHop; } set { _DoHop = value; } }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // Requires a HopControllerBase. A null cast result makes building DoHop throw.
        var concrete = controller as HopControllerBase;

        DoHop = new CommandWithSender<HopViewModel>( this, concrete.DoHop );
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
        list.Add( new ViewModelCommandInfo("DoHop", DoHop) { ParameterType = typeof(void) }); 
    }
}
