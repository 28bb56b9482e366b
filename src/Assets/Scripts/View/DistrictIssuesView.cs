/*
 * View model for seven integer district values: Employment, Environment, LawOrder, PublicWorks,
 * Education, Health and Religion. Each value lives in a property object from the base class, with
 * one accessor that returns the object and one plain int accessor that reads or writes its Value.
 * Write, Read and FillProperties each call the base version first, then handle all seven values in
 * the same order. No commands are wired or listed beyond what the base class supplies.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DistrictIssuesViewModel : DistrictIssuesViewModelBase
{
    public DistrictIssuesViewModel(DistrictIssuesControllerBase controller, bool initialize = true) : base(controller, initialize) { }
    public DistrictIssuesViewModel() : base() { }

    public virtual P<int> EmploymentProperty { get { return _EmploymentProperty; } }
    /// <summary>
    /// The setter writes into _EmploymentProperty.Value rather than a separate field, so anything
    /// holding EmploymentProperty sees the change; the other six int accessors follow the same
    /// pattern.
    /// </summary>
    public virtual int Employment { get { return _EmploymentProperty.Value; } set { _EmploymentProperty.Value = value; } }
    public virtual P<int> EnvironmentProperty { get { return _EnvironmentProperty; } }
    /// <summary>
    /// Because of `using System`, this member hides System.Environment inside the class, so code
    /// here that needs the system type must write it fully qualified.
    /// </summary>
    public virtual int Environment { get { return _EnvironmentProperty.Value; } set { _EnvironmentProperty.Value = value; } }
    public virtual P<int> LawOrderProperty { get { return _LawOrderProperty; } }
    public virtual int LawOrder { get { return _LawOrderProperty.Value; } set { _LawOrderProperty.Value = value; } }
    public virtual P<int> PublicWorksProperty { get { return _PublicWorksProperty; } }
    public virtual int PublicWorks { get { return _PublicWorksProperty.Value; } set { _PublicWorksProperty.Value = value; } }
    public virtual P<int> EducationProperty { get { return _EducationProperty; } }
    public virtual int Education { get { return _EducationProperty.Value; } set { _EducationProperty.Value = value; } }
    public virtual P<int> HealthProperty { get { return _HealthProperty; } }
    public virtual int Health { get { return _HealthProperty.Value; } set { _HealthProperty.Value = value; } }
    public virtual P<int> ReligionProperty { get { return _ReligionProperty; } }
    public virtual int Religion { get { return _ReligionProperty.Value; } set { _ReligionProperty.Value = value; } }

    /// <summary>
    /// Empty because this view model defines no commands of its own.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Each key must match its counterpart in Read exactly; a key that differs between the two
        // is not restored by Read.
        stream.SerializeInt("Employment", Employment);
        stream.SerializeInt("Environment", Environment);
        stream.SerializeInt("LawOrder", LawOrder);
        stream.SerializeInt("PublicWorks", PublicWorks);
        stream.SerializeInt("Education", Education);
        stream.SerializeInt("Health", Health);
        stream.SerializeInt("Religion", Religion);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Restored values go through the int setters, so they land in the same property objects
        // that normal assignments use.
        Employment = stream.DeserializeInt("Employment");
        Environment = stream.DeserializeInt("Environment");
        LawOrder = stream.DeserializeInt("LawOrder");
        PublicWorks = stream.DeserializeInt("PublicWorks");
        Education = stream.DeserializeInt("Education");
        Health = stream.DeserializeInt("Health");
        Religion = stream.DeserializeInt("Religion");
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Adding an eighth value means an entry here plus matching lines in Write and Read, kept
        // in the same order.
        list.Add(new ViewModelPropertyInfo(_EmploymentProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EnvironmentProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LawOrderProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PublicWorksProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EducationProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HealthProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ReligionProperty, false, false, false, false));
    }

    /// <summary>
    /// Only the base commands are listed, which matches the empty WireCommands.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
