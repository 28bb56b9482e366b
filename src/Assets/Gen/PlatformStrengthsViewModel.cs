/*
 * Holds seven platform-strength child view models, one for each of Employment, Environment,
 * LawOrder, PublicWorks, Education, Health and Religion, each stored in a
 * P<DistrictIssuePlatformStrengthViewModel> wrapper. Every typed setter stores the child in its
 * wrapper's Value and then points the child's ParentPlatformStrengths back at this object, so a
 * child reached through any of these properties can find its container. Write and Read handle the
 * children only when the stream is in deep mode. Read assigns through the setters, so restored
 * children get their parent link back. FillProperties registers all seven wrappers after the base
 * entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// @Start(header)
// @End

public class PlatformStrengthsViewModel : PlatformStrengthsViewModelBase
{
    // @Start(members)
    // @End

    public PlatformStrengthsViewModel(PlatformStrengthsControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
        // @Start(constructor)
        // @End
    }

    /// <summary>
    /// Builds the view model without a controller; unlike the other constructor it passes nothing
    /// to the base, so this constructor attaches no controller.
    /// </summary>
    public PlatformStrengthsViewModel()
    {
        // @Start(paramLessConstructor)
        // @End
    }

    /// <summary>
    /// Returns the wrapper object itself; the typed Employment property below reads and writes the
    /// wrapper's Value.
    /// </summary>
    public virtual P<DistrictIssuePlatformStrengthViewModel> EmploymentProperty
    {
        get { return _EmploymentProperty; }
    }

    public virtual DistrictIssuePlatformStrengthViewModel Employment
    {
        get { return _EmploymentProperty.Value; }
        // Assigning null clears the slot without touching the previous child, whose
        // ParentPlatformStrengths still points here; a non-null child gets its back-reference only
        // after it is stored. The six other issue properties repeat this pattern exactly.
        set
        {
            _EmploymentProperty.Value = value;

            if (value != null)
            {
                value.ParentPlatformStrengths = this;
            }
        }
    }

    public virtual P<DistrictIssuePlatformStrengthViewModel> EnvironmentProperty
    {
        get { return _EnvironmentProperty; }
    }

    public virtual DistrictIssuePlatformStrengthViewModel Environment
    {
        get { return _EnvironmentProperty.Value; }
        set
        {
            _EnvironmentProperty.Value = value;

            if (value != null)
            {
                value.ParentPlatformStrengths = this;
            }
        }
    }

    public virtual P<DistrictIssuePlatformStrengthViewModel> LawOrderProperty
    {
        get { return _LawOrderProperty; }
    }

    public virtual DistrictIssuePlatformStrengthViewModel LawOrder
    {
        get { return _LawOrderProperty.Value; }
        set
        {
            _LawOrderProperty.Value = value;

            if (value != null)
            {
                value.ParentPlatformStrengths = this;
            }
        }
    }

    public virtual P<DistrictIssuePlatformStrengthViewModel> PublicWorksProperty
    {
        get { return _PublicWorksProperty; }
    }

    public virtual DistrictIssuePlatformStrengthViewModel PublicWorks
    {
        get { return _PublicWorksProperty.Value; }
        set
        {
            _PublicWorksProperty.Value = value;

            if (value != null)
            {
                value.ParentPlatformStrengths = this;
            }
        }
    }

    public virtual P<DistrictIssuePlatformStrengthViewModel> EducationProperty
    {
        get { return _EducationProperty; }
    }

    public virtual DistrictIssuePlatformStrengthViewModel Education
    {
        get { return _EducationProperty.Value; }
        set
        {
            _EducationProperty.Value = value;

            if (value != null)
            {
                value.ParentPlatformStrengths = this;
            }
        }
    }

    public virtual P<DistrictIssuePlatformStrengthViewModel> HealthProperty
    {
        get { return _HealthProperty; }
    }

    public virtual DistrictIssuePlatformStrengthViewModel Health
    {
        get { return _HealthProperty.Value; }
        set
        {
            _HealthProperty.Value = value;

            if (value != null)
            {
                value.ParentPlatformStrengths = this;
            }
        }
    }

    public virtual P<DistrictIssuePlatformStrengthViewModel> ReligionProperty
    {
        get { return _ReligionProperty; }
    }

    public virtual DistrictIssuePlatformStrengthViewModel Religion
    {
        get { return _ReligionProperty.Value; }
        set
        {
            _ReligionProperty.Value = value;

            if (value != null)
            {
                value.ParentPlatformStrengths = this;
            }
        }
    }

    /// <summary>
    /// No commands are wired because this class declares none; FillCommands likewise adds nothing
    /// beyond the base list.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
        // @Start(wireCommands)
        // @End
    }

    /// <summary>
    /// Writes the base state first, then each child under its issue name. In a shallow stream all
    /// seven children are skipped, so only base data is written.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        if (stream.DeepSerialize)
            stream.SerializeObject("Employment", Employment);
        if (stream.DeepSerialize)
            stream.SerializeObject("Environment", Environment);
        if (stream.DeepSerialize)
            stream.SerializeObject("LawOrder", LawOrder);
        if (stream.DeepSerialize)
            stream.SerializeObject("PublicWorks", PublicWorks);
        if (stream.DeepSerialize)
            stream.SerializeObject("Education", Education);
        if (stream.DeepSerialize)
            stream.SerializeObject("Health", Health);
        if (stream.DeepSerialize)
            stream.SerializeObject("Religion", Religion);
    }

    /// <summary>
    /// Reads under the same keys and in the same order as Write. Assigning through the public
    /// setters rather than the wrapper fields is what restores each child's ParentPlatformStrengths
    /// link; a null result leaves that slot empty. In a shallow stream the current children are
    /// kept unchanged.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        if (stream.DeepSerialize)
            Employment = stream.DeserializeObject<DistrictIssuePlatformStrengthViewModel>("Employment");
        if (stream.DeepSerialize)
            Environment = stream.DeserializeObject<DistrictIssuePlatformStrengthViewModel>("Environment");
        if (stream.DeepSerialize)
            LawOrder = stream.DeserializeObject<DistrictIssuePlatformStrengthViewModel>("LawOrder");
        if (stream.DeepSerialize)
            PublicWorks = stream.DeserializeObject<DistrictIssuePlatformStrengthViewModel>("PublicWorks");
        if (stream.DeepSerialize)
            Education = stream.DeserializeObject<DistrictIssuePlatformStrengthViewModel>("Education");
        if (stream.DeepSerialize)
            Health = stream.DeserializeObject<DistrictIssuePlatformStrengthViewModel>("Health");
        if (stream.DeepSerialize)
            Religion = stream.DeserializeObject<DistrictIssuePlatformStrengthViewModel>("Religion");
    }

    /// <summary>
    /// Only the base Unbind runs; the children and their back-references are left as they are.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();

        // @Start(unbind)
        // @End
    }

    /// <summary>
    /// Registers the seven wrappers in issue order after the base entries. Their first flag is
    /// true, whereas the scalar properties registered by RelationshipViewModel, ReputationViewModel
    /// and ScandalViewModel pass false there.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_EmploymentProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EnvironmentProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LawOrderProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PublicWorksProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EducationProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HealthProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ReligionProperty, true, false, false, false));

        // @Start(props)
        // @End
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);

        // @Start(commands)
        // @End
    }

    // @Start(footer)
    // @End
}
