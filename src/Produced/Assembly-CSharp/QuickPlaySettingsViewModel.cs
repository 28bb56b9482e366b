/*
 * Holds quick-play settings for data binding: a Difficulty string and two ints, CampaignLength and
 * StartingFunds, each stored in a P<T> wrapper from the base class. Each value has a matching
 * setter command, and the work of that command is done by QuickPlaySettingsControllerBase once
 * WireCommands has bound it to this instance. This class itself applies no range or content check
 * to any value. Write and Read store all three values under fixed keys in the same order, and
 * there is no deep-only data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


public class QuickPlaySettingsViewModel : QuickPlaySettingsViewModelBase
{
	#region Variables
	#endregion

    #region Constructors

    /// <summary>
    /// Default constructor for QuickPlaySettingsViewModel
    /// </summary>
    public QuickPlaySettingsViewModel(QuickPlaySettingsControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    /// <summary>
    /// (De)Serialization constructor for QuickPlaySettingsViewModel
    /// </summary>
    public QuickPlaySettingsViewModel()
    {
    }

    #endregion

    #region Properties

    public virtual P<string> DifficultyProperty
    {
        get { return _DifficultyProperty; }
    }

    /// <summary>
    /// The plain property and DifficultyProperty share one stored value, so setting through either
    /// changes what the other returns.
    /// </summary>
    public virtual string Difficulty
    {
        get { return _DifficultyProperty.Value; }
        set { _DifficultyProperty.Value = value; }
    }

    public virtual P<int> CampaignLengthProperty
    {
        get { return _CampaignLengthProperty; }
    }

    /// <summary>
    /// No bounds are applied here: zero, negative or very large values are stored as given. The
    /// same holds for StartingFunds.
    /// </summary>
    public virtual int CampaignLength
    {
        get { return _CampaignLengthProperty.Value; }
        set { _CampaignLengthProperty.Value = value; }
    }

    public virtual P<int> StartingFundsProperty
    {
        get { return _StartingFundsProperty; }
    }

    public virtual int StartingFunds
    {
        get { return _StartingFundsProperty.Value; }
        set { _StartingFundsProperty.Value = value; }
    }

    /// <summary>
    /// The argument type of each command matches the property it names: string for SetDifficulty,
    /// and int for the other two.
    /// </summary>
    public virtual CommandWithSenderAndArgument<QuickPlaySettingsViewModel, string> SetDifficulty
    {
        get { return _SetDifficulty; }
        set { _SetDifficulty = value; }
    }

    public virtual CommandWithSenderAndArgument<QuickPlaySettingsViewModel, int> SetCampaignLength
    {
        get { return _SetCampaignLength; }
        set { _SetCampaignLength = value; }
    }

    public virtual CommandWithSenderAndArgument<QuickPlaySettingsViewModel, int> SetStartingFunds
    {
        get { return _SetStartingFunds; }
        set { _SetStartingFunds = value; }
    }

    #endregion

    #region Methods

    protected override void WireCommands(Controller controller)
    {
        // If the controller is not a QuickPlaySettingsControllerBase, the as-cast yields null. The
        // first command then throws NullReferenceException.
        var c = controller as QuickPlaySettingsControllerBase;
        SetDifficulty = new CommandWithSenderAndArgument<QuickPlaySettingsViewModel, string>(this, c.SetDifficulty);
        SetCampaignLength = new CommandWithSenderAndArgument<QuickPlaySettingsViewModel, int>(this, c.SetCampaignLength);
        SetStartingFunds = new CommandWithSenderAndArgument<QuickPlaySettingsViewModel, int>(this, c.SetStartingFunds);
    }

    /// <summary>
    /// Serializes to the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for serialization</param>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // These keys must match the ones that Read looks up, and the values are written after the
        // base data.
        stream.SerializeString("Difficulty", Difficulty);
        stream.SerializeInt("CampaignLength", CampaignLength);
        stream.SerializeInt("StartingFunds", StartingFunds);
    }

    /// <summary>
    /// Deserializes from the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for deserialization</param>
    public override void Read(ISerializerStream stream)
    {
        // Values are restored through the public setters, so they land in the same P<T> wrappers
        // that Write read from.
        base.Read(stream);
        Difficulty = stream.DeserializeString("Difficulty");
        CampaignLength = stream.DeserializeInt("CampaignLength");
        StartingFunds = stream.DeserializeInt("StartingFunds");
    }

    /// <summary>
    /// Overriden to perform unbinding operations
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// This method provides the descriptions of all of the QuickPlaySettings's properties
    /// </summary>
    /// <param name="list">The list of property descriptions to add to.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All four flags are false for these plain values. A view-model reference such as
        // ModelCenter in RandomizeSetupViewModel sets the first flag instead.
        list.Add(new ViewModelPropertyInfo(_DifficultyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CampaignLengthProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StartingFundsProperty, false, false, false, false));
    }

    /// <summary>
    /// This method provides the descriptions of all of the QuickPlaySettings's commands
    /// </summary>
    /// <param name="list">The list of command descriptions to add to.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType records the argument each command expects: string for SetDifficulty, and
        // int for the two numeric setters.
        list.Add(new ViewModelCommandInfo("SetDifficulty", SetDifficulty) { ParameterType = typeof(string) });
        list.Add(new ViewModelCommandInfo("SetCampaignLength", SetCampaignLength) { ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("SetStartingFunds", SetStartingFunds) { ParameterType = typeof(int) });
    }

    #endregion
}
