/*
 * Keeps two flags, Scandalous and ScandalRevealed, as inherited observable holders and exposes one
 * argument-free command, Clear. Each flag property reads or writes its holder's Value, so
 * observers of the holders see each assignment. Write and Read carry both flags by key after the
 * base data. FillProperties and FillCommands append them after the base entries.
 */
using System.Collections.Generic;
public class ScandalResultViewModel : ScandalResultViewModelBase
{
    public ScandalResultViewModel( ScandalResultControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public ScandalResultViewModel()
        : base()
    {
    }

    public virtual P<bool> ScandalousProperty { get { return _ScandalousProperty; } }
    public virtual bool Scandalous
    {
        get
        {
            return _ScandalousProperty.Value;
        }
        set
        {
            _ScandalousProperty.Value = value;
        }
    }

    public virtual P<bool> ScandalRevealedProperty { get { return _ScandalRevealedProperty; } }
    public virtual bool ScandalRevealed
    {
        get
        {
            return _ScandalRevealedProperty.Value;
        }
        set
        {
            _ScandalRevealedProperty.Value = value;
        }
    }

    public virtual CommandWithSender<ScandalResultViewModel> Clear { get { return _Clear; } set { _Clear = value; } }

    /// <summary>
    /// Sets up only the Clear command. Clear passes the call to the controller's Clear with this
    /// view model as sender.
    /// </summary>
    protected override void WireCommands( Controller controller )
    {
        // Requires a ScandalResultControllerBase. If the cast yields null, creating Clear throws.
        var concrete = controller as ScandalResultControllerBase;

        Clear = new CommandWithSender<ScandalResultViewModel>( this, concrete.Clear );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeBool( "Scandalous", Scandalous );
        stream.SerializeBool( "ScandalRevealed", ScandalRevealed );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        // Both flags are restored in the order Write stored them, after the base data.
        Scandalous = stream.DeserializeBool( "Scandalous" );
        ScandalRevealed = stream.DeserializeBool( "ScandalRevealed" );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
        list.Add( new ViewModelPropertyInfo(_ScandalousProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_ScandalRevealedProperty, false, false, false, false)); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("Clear", Clear) { ParameterType = typeof(void) }); 
    }
}
