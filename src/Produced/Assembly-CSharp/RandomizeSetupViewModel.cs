/*
 * Holds eight boolean flags, CandidateAndTraits through Staff, plus a ModelCenter child view
 * model, all for data binding. Each flag has a Set command that takes a bool, and there is one
 * Process command with no argument. WireCommands binds all nine commands to
 * RandomizeSetupControllerBase methods with this instance as sender, so the work they do lives in
 * the controller. Assigning ModelCenter links the child back through its ParentRandomizeSetup
 * property. Write and Read handle the eight flags in one fixed order on every pass, and add
 * ModelCenter only when DeepSerialize is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


public class RandomizeSetupViewModel : RandomizeSetupViewModelBase
{
	#region Variables
	#endregion

    #region Constructors

    /// <summary>
    /// Default constructor for RandomizeSetupViewModel
    /// </summary>
    public RandomizeSetupViewModel(RandomizeSetupControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    /// <summary>
    /// (De)Serialization constructor for RandomizeSetupViewModel
    /// </summary>
    public RandomizeSetupViewModel()
    {
    }

    #endregion

    #region Properties

    public virtual P<bool> CandidateAndTraitsProperty
    {
        get { return _CandidateAndTraitsProperty; }
    }

    /// <summary>
    /// Each bool property shares its stored value with the matching P&lt;bool&gt; wrapper. No
    /// setter ties one flag to another, so any combination of the eight can be stored.
    /// </summary>
    public virtual bool CandidateAndTraits
    {
        get { return _CandidateAndTraitsProperty.Value; }
        set { _CandidateAndTraitsProperty.Value = value; }
    }

    public virtual P<bool> PlatformProperty
    {
        get { return _PlatformProperty; }
    }

    public virtual bool Platform
    {
        get { return _PlatformProperty.Value; }
        set { _PlatformProperty.Value = value; }
    }

    public virtual P<bool> MapProperty
    {
        get { return _MapProperty; }
    }

    public virtual bool Map
    {
        get { return _MapProperty.Value; }
        set { _MapProperty.Value = value; }
    }

    public virtual P<bool> HomeDistrictProperty
    {
        get { return _HomeDistrictProperty; }
    }

    public virtual bool HomeDistrict
    {
        get { return _HomeDistrictProperty.Value; }
        set { _HomeDistrictProperty.Value = value; }
    }

    public virtual P<bool> DistrictConcernsProperty
    {
        get { return _DistrictConcernsProperty; }
    }

    public virtual bool DistrictConcerns
    {
        get { return _DistrictConcernsProperty.Value; }
        set { _DistrictConcernsProperty.Value = value; }
    }

    public virtual P<bool> DistrictPopulationProperty
    {
        get { return _DistrictPopulationProperty; }
    }

    public virtual bool DistrictPopulation
    {
        get { return _DistrictPopulationProperty.Value; }
        set { _DistrictPopulationProperty.Value = value; }
    }

    public virtual P<bool> DistrictPatronsProperty
    {
        get { return _DistrictPatronsProperty; }
    }

    public virtual bool DistrictPatrons
    {
        get { return _DistrictPatronsProperty.Value; }
        set { _DistrictPatronsProperty.Value = value; }
    }

    public virtual P<bool> StaffProperty
    {
        get { return _StaffProperty; }
    }

    public virtual bool Staff
    {
        get { return _StaffProperty.Value; }
        set { _StaffProperty.Value = value; }
    }

    public virtual P<ModelCenterViewModel> ModelCenterProperty
    {
        get { return _ModelCenterProperty; }
    }

    /// <summary>
    /// A non-null ModelCenter gets ParentRandomizeSetup set to this. Assigning null clears only
    /// this property. The link set here is separate from ParentPersistenceManager, which
    /// PersistenceManagerViewModel sets on the same type.
    /// </summary>
    public virtual ModelCenterViewModel ModelCenter
    {
        get { return _ModelCenterProperty.Value; }
        set
        {
            _ModelCenterProperty.Value = value;
            if (value != null)
                value.ParentRandomizeSetup = this;
        }
    }

    /// <summary>
    /// Process is the only command here with no argument, and FillCommands lists its ParameterType
    /// as typeof(void).
    /// </summary>
    public virtual CommandWithSender<RandomizeSetupViewModel> Process
    {
        get { return _Process; }
        set { _Process = value; }
    }

    /// <summary>
    /// Each Set command carries a bool for the flag it names. These properties only hold the
    /// command objects that WireCommands creates.
    /// </summary>
    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetCandidateAndTraits
    {
        get { return _SetCandidateAndTraits; }
        set { _SetCandidateAndTraits = value; }
    }

    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetPlatform
    {
        get { return _SetPlatform; }
        set { _SetPlatform = value; }
    }

    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetMap
    {
        get { return _SetMap; }
        set { _SetMap = value; }
    }

    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetHomeDistrict
    {
        get { return _SetHomeDistrict; }
        set { _SetHomeDistrict = value; }
    }

    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetDistrictConcerns
    {
        get { return _SetDistrictConcerns; }
        set { _SetDistrictConcerns = value; }
    }

    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetDistrictPopulation
    {
        get { return _SetDistrictPopulation; }
        set { _SetDistrictPopulation = value; }
    }

    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetDistrictPatrons
    {
        get { return _SetDistrictPatrons; }
        set { _SetDistrictPatrons = value; }
    }

    public virtual CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> SetStaff
    {
        get { return _SetStaff; }
        set { _SetStaff = value; }
    }

    #endregion

    #region Methods

    protected override void WireCommands(Controller controller)
    {
        // The controller must be a RandomizeSetupControllerBase. Otherwise the as-cast yields
        // null, and the access to c.Process throws NullReferenceException before any command is
        // assigned.
        var c = controller as RandomizeSetupControllerBase;
        // Process is wired first here and is listed first in FillCommands. The eight Set commands
        // follow in the same order as the flags.
        Process = new CommandWithSender<RandomizeSetupViewModel>(this, c.Process);
        SetCandidateAndTraits = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetCandidateAndTraits);
        SetPlatform = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetPlatform);
        SetMap = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetMap);
        SetHomeDistrict = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetHomeDistrict);
        SetDistrictConcerns = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetDistrictConcerns);
        SetDistrictPopulation = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetDistrictPopulation);
        SetDistrictPatrons = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetDistrictPatrons);
        SetStaff = new CommandWithSenderAndArgument<RandomizeSetupViewModel, bool>(this, c.SetStaff);
    }

    /// <summary>
    /// Serializes to the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for serialization</param>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // The eight flags are written in a fixed order, each under a key equal to its property
        // name. Read must use the same keys.
        stream.SerializeBool("CandidateAndTraits", CandidateAndTraits);
        stream.SerializeBool("Platform", Platform);
        stream.SerializeBool("Map", Map);
        stream.SerializeBool("HomeDistrict", HomeDistrict);
        stream.SerializeBool("DistrictConcerns", DistrictConcerns);
        stream.SerializeBool("DistrictPopulation", DistrictPopulation);
        stream.SerializeBool("DistrictPatrons", DistrictPatrons);
        stream.SerializeBool("Staff", Staff);
        // ModelCenter is written only on deep serialization and after all the flags. A shallow
        // write therefore holds just the eight booleans plus what base.Write adds.
        if (stream.DeepSerialize)
            stream.SerializeObject("ModelCenter", ModelCenter);
    }

    /// <summary>
    /// Deserializes from the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for deserialization</param>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Restoring through the setters fills the P<bool> wrappers. All flags are read before
        // ModelCenter, which matches the order in Write.
        CandidateAndTraits = stream.DeserializeBool("CandidateAndTraits");
        Platform = stream.DeserializeBool("Platform");
        Map = stream.DeserializeBool("Map");
        HomeDistrict = stream.DeserializeBool("HomeDistrict");
        DistrictConcerns = stream.DeserializeBool("DistrictConcerns");
        DistrictPopulation = stream.DeserializeBool("DistrictPopulation");
        DistrictPatrons = stream.DeserializeBool("DistrictPatrons");
        Staff = stream.DeserializeBool("Staff");
        // On a deep read the ModelCenter setter runs, so the restored child gets
        // ParentRandomizeSetup pointing here. On a shallow read the current ModelCenter is left
        // unchanged.
        if (stream.DeepSerialize)
            ModelCenter = stream.DeserializeObject<ModelCenterViewModel>("ModelCenter");
    }

    /// <summary>
    /// Overriden to perform unbinding operations
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// This method provides the descriptions of all of the RandomizeSetup's properties
    /// </summary>
    /// <param name="list">The list of property descriptions to add to.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Every flag is described with all four options false. Only ModelCenter below sets the
        // first one, as the other view-model references in these classes do.
        list.Add(new ViewModelPropertyInfo(_CandidateAndTraitsProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PlatformProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MapProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HomeDistrictProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DistrictConcernsProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DistrictPopulationProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DistrictPatronsProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StaffProperty, false, false, false, false));
        // ModelCenter is described last, which matches its place after the flags in Write and
        // Read.
        list.Add(new ViewModelPropertyInfo(_ModelCenterProperty, true, false, false, false));
    }

    /// <summary>
    /// This method provides the descriptions of all of the RandomizeSetup's commands
    /// </summary>
    /// <param name="list">The list of command descriptions to add to.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Process", Process) { ParameterType = typeof(void) });
        // The eight Set commands declare bool to match their CommandWithSenderAndArgument type,
        // and they are listed in the same order as the flags in FillProperties.
        list.Add(new ViewModelCommandInfo("SetCandidateAndTraits", SetCandidateAndTraits) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("SetPlatform", SetPlatform) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("SetMap", SetMap) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("SetHomeDistrict", SetHomeDistrict) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("SetDistrictConcerns", SetDistrictConcerns) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("SetDistrictPopulation", SetDistrictPopulation) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("SetDistrictPatrons", SetDistrictPatrons) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) { ParameterType = typeof(bool) });
    }

    #endregion
}
