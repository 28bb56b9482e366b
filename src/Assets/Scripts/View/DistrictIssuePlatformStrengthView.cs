/*
 * View model that keeps two integer values, Candidate1 and Candidate2, in property objects from
 * its base class, plus a plain reference to a parent PlatformStrengthsViewModel. Write and Read
 * persist the two integers after the base data, and FillProperties lists the two property objects.
 * The parent reference is handled by neither.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistrictIssuePlatformStrengthViewModel : DistrictIssuePlatformStrengthViewModelBase
{
    /// <summary>
    /// A plain field rather than a property object, so Write, Read and FillProperties leave it out
    /// and a Write/Read round trip does not carry it.
    /// </summary>
    private PlatformStrengthsViewModel _ParentPlatformStrengths;

    public DistrictIssuePlatformStrengthViewModel(DistrictIssuePlatformStrengthControllerBase controller, bool initialize = true) : base(controller, initialize) { }
    public DistrictIssuePlatformStrengthViewModel() : base() { }

    public virtual P<int> Candidate1Property { get { return _Candidate1Property; } }
    /// <summary>
    /// The getter and setter both go through _Candidate1Property.Value, so this int and
    /// Candidate1Property always show the same value.
    /// </summary>
    public virtual int Candidate1 { get { return _Candidate1Property.Value; } set { _Candidate1Property.Value = value; } }
    public virtual P<int> Candidate2Property { get { return _Candidate2Property; } }
    public virtual int Candidate2 { get { return _Candidate2Property.Value; } set { _Candidate2Property.Value = value; } }
    public virtual PlatformStrengthsViewModel ParentPlatformStrengths { get { return _ParentPlatformStrengths; } set { _ParentPlatformStrengths = value; } }

    protected override void WireCommands(Controller controller)
    {
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // These key strings must match the ones Read uses; renaming one side alone breaks
        // restoring saved values.
        stream.SerializeInt("Candidate1", Candidate1);
        stream.SerializeInt("Candidate2", Candidate2);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        Candidate1 = stream.DeserializeInt("Candidate1");
        Candidate2 = stream.DeserializeInt("Candidate2");
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Each value exposed for binding needs an entry here as well as in Write and Read.
        list.Add(new ViewModelPropertyInfo(_Candidate1Property, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Candidate2Property, false, false, false, false));
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
