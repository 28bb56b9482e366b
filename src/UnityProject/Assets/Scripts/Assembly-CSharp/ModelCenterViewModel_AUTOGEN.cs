/*
 * Holds setup state as a view model: two child managers for candidates and districts, opponent,
 * difficulty, campaign and setup-mode values, two collections, and a set of commands. Each command
 * forwards to a method on the ModelCenterControllerBase passed to WireCommands, with this instance
 * as the sender, so this class holds no setup logic of its own. Assigning either child manager
 * sets that child's ParentModelCenter to this instance. Read assigns through the same setters, so
 * deserialized children get that link too. Write and Read persist the scalar values, and the two
 * child managers only under deep serialization.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ModelCenterViewModel : ModelCenterViewModelBase
{
    /// <summary>
    /// Lookup from setup-mode text to the enum, filled once by the static constructor. The key
    /// comparison is case-sensitive, so "twoplayer" does not match "TwoPlayer".
    /// </summary>
    private static readonly Dictionary<string, SetupMode> SETUP_MODE_MAP;

	/// <summary>
	/// The Parent* fields are plain references with pass-through properties. Nothing in this class
	/// sets them or reads them.
	/// </summary>
	private DistrictSelectionManagerViewModel _ParentDistrictSelectionManager;

	private NotificationCenterViewModel _ParentNotificationCenter;

	private EventsSystemViewModel _ParentEventsSystem;

	private RandomizeSetupViewModel _ParentRandomizeSetup;

	private ReputationDecayManagerViewModel _ParentReputationDecayManager;

	private WeekendReportViewModel _ParentWeekendReport;

	private GameTrackerViewModel _ParentGameTracker;

	private PersistenceManagerViewModel _ParentPersistenceManager;

	/// <summary>
	/// Passes the controller and the initialize flag to the base constructor. Command wiring
	/// through WireCommands is driven from the base class.
	/// </summary>
	public ModelCenterViewModel(ModelCenterControllerBase controller, bool initialize = true) : base(controller, initialize)
	{
	}

	/// <summary>
	/// Builds an instance with no controller, so no commands are wired to a controller by this
	/// constructor.
	/// </summary>
	public ModelCenterViewModel()
	{

	}

    /// <summary>
    /// Runs once, before Convert or any other static member is first used. The map therefore holds
    /// exactly the two entries added here for the life of the program.
    /// </summary>
    static ModelCenterViewModel()
    {
        Dictionary<string, SetupMode> setupModeMap = new Dictionary<string, SetupMode>();
        setupModeMap.Add("SinglePlayer", global::SetupMode.SinglePlayer);
        setupModeMap.Add("TwoPlayer", global::SetupMode.TwoPlayer);
        SETUP_MODE_MAP = setupModeMap;
    }

    /// <summary>
    /// Converts setup-mode text to SetupMode through SETUP_MODE_MAP. For example, "TwoPlayer"
    /// returns SetupMode.TwoPlayer. A null argument makes Dictionary.TryGetValue throw
    /// ArgumentNullException.
    /// </summary>
    public static SetupMode Convert(string setupModeText)
    {
        SetupMode result = global::SetupMode.SinglePlayer;
        // On a miss, TryGetValue overwrites result with default(SetupMode), the enum's zero value.
        // That value is what the final return hands back.
        if (SETUP_MODE_MAP.TryGetValue(setupModeText, out result)) return result;
        // Reports unknown text, with the text included in the message, before returning.
        Assertion.Assert(false, "Can't convert to SetupMode: " + setupModeText);
        return result;
    }

	public virtual P<CandidatesManagerViewModel> CandidatesManagerProperty
	{
		get
		{
			return _CandidatesManagerProperty;
		}
	}

	public virtual CandidatesManagerViewModel CandidatesManager
	{
		get
		{
			return _CandidatesManagerProperty.Value;
		}

		// The setter stores the value first, then points the new child back at this instance.
		// Assigning null clears the property and skips the back-link. A child that was replaced
		// keeps its old ParentModelCenter reference.
		set
		{
			_CandidatesManagerProperty.Value = value;
			if (value != null)
			{
				value.ParentModelCenter = this;
			}
		}
	}

	public virtual P<DistrictsManagerViewModel> DistrictsManagerProperty
	{
		get
		{
			return _DistrictsManagerProperty;
		}
	}

	public virtual DistrictsManagerViewModel DistrictsManager
	{
		get
		{
			return _DistrictsManagerProperty.Value;
		}

		// Same pattern as CandidatesManager: store the value, then set ParentModelCenter on a
		// non-null child.
		set
		{
			_DistrictsManagerProperty.Value = value;
			if (value != null)
			{
				value.ParentModelCenter = this;
			}
		}
	}

	public virtual P<string> OpponentTypeProperty
	{
		get
		{
			return _OpponentTypeProperty;
		}
	}

	/// <summary>
	/// OpponentType, OpponentAction, Difficulty and CampaignId are plain pass-throughs to their
	/// P&lt;string&gt; holders. They do no validation, so any string, null included, is stored as
	/// given.
	/// </summary>
	public virtual string OpponentType
	{
		get
		{
			return _OpponentTypeProperty.Value;
		}

		set
		{
			_OpponentTypeProperty.Value = value;
		}
	}

	public virtual P<string> OpponentActionProperty
	{
		get
		{
			return _OpponentActionProperty;
		}
	}

	public virtual string OpponentAction
	{
		get
		{
			return _OpponentActionProperty.Value;
		}

		set
		{
			_OpponentActionProperty.Value = value;
		}
	}

	public virtual P<string> DifficultyProperty
	{
		get
		{
			return _DifficultyProperty;
		}
	}

	public virtual string Difficulty
	{
		get
		{
			return _DifficultyProperty.Value;
		}

		set
		{
			_DifficultyProperty.Value = value;
		}
	}

	public virtual P<string> CampaignIdProperty
	{
		get
		{
			return _CampaignIdProperty;
		}
	}

	public virtual string CampaignId
	{
		get
		{
			return _CampaignIdProperty.Value;
		}

		set
		{
			_CampaignIdProperty.Value = value;
		}
	}

	public virtual P<SetupMode> SetupModeProperty
	{
		get
		{
			return _SetupModeProperty;
		}
	}

	/// <summary>
	/// Holds the enum itself. Convert is the only mapping shown here from the text form to this
	/// type.
	/// </summary>
	public virtual SetupMode SetupMode
	{
		get
		{
			return _SetupModeProperty.Value;
		}

		set
		{
			_SetupModeProperty.Value = value;
		}
	}

	/// <summary>
	/// Exposes the collection object directly, with no setter. Callers change its contents rather
	/// than replace it.
	/// </summary>
	public virtual ModelCollection<string> OpponentTraits
	{
		get
		{
			return _OpponentTraitsProperty;
		}
	}

	public virtual ModelCollection<StaffType> OpponentStaffTypes
	{
		get
		{
			return _OpponentStaffTypesProperty;
		}
	}

	/// <summary>
	/// Each command property has a public setter, so WireCommands or any caller can replace the
	/// command object after construction.
	/// </summary>
	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, string> SetSelectedDistrictSet { get { return _SetSelectedDistrictSet; } set { _SetSelectedDistrictSet = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, string> SetCandidate1StartingDistrict { get { return _SetCandidate1StartingDistrict; } set { _SetCandidate1StartingDistrict = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, IssueViewModel> AddCandidate1Issue { get { return _AddCandidate1Issue; } set { _AddCandidate1Issue = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, ChangeIssueData> ChangeCandidate1Issue { get { return _ChangeCandidate1Issue; } set { _ChangeCandidate1Issue = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, CandidateViewModel> SetupCandidateStaff { get { return _SetupCandidateStaff; } set { _SetupCandidateStaff = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> SetupOpponent { get { return _SetupOpponent; } set { _SetupOpponent = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> SetupOpponentBonuses { get { return _SetupOpponentBonuses; } set { _SetupOpponentBonuses = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> SetupCandidatesStartingDistrict { get { return _SetupCandidatesStartingDistrict; } set { _SetupCandidatesStartingDistrict = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> MoveAllStaffToStartingDistrict { get { return _MoveAllStaffToStartingDistrict; } set { _MoveAllStaffToStartingDistrict = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> PrepareDistrictsReputation { get { return _PrepareDistrictsReputation; } set { _PrepareDistrictsReputation = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> PrepareDistrictsScandal { get { return _PrepareDistrictsScandal; } set { _PrepareDistrictsScandal = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> ResolveStartingBonuses { get { return _ResolveStartingBonuses; } set { _ResolveStartingBonuses = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> PrepareDistrictFunds { get { return _PrepareDistrictFunds; } set { _PrepareDistrictFunds = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> Reset { get { return _Reset; } set { _Reset = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> SetupRandomStaff { get { return _SetupRandomStaff; } set { _SetupRandomStaff = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, string> SetOpponentType { get { return _SetOpponentType; } set { _SetOpponentType = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, string> SetDifficulty { get { return _SetDifficulty; } set { _SetDifficulty = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> RandomizeCandidate1Bonuses { get { return _RandomizeCandidate1Bonuses; } set { _RandomizeCandidate1Bonuses = value; } }

	public virtual CommandWithSender<ModelCenterViewModel> FinalizeSetup { get { return _FinalizeSetup; } set { _FinalizeSetup = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, string> SetCandidateForSetupStartingDistrict { get { return _SetCandidateForSetupStartingDistrict; } set { _SetCandidateForSetupStartingDistrict = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, IssueViewModel> AddCandidateForSetupIssue { get { return _AddCandidateForSetupIssue; } set { _AddCandidateForSetupIssue = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, ChangeIssueData> ChangeCandidateForSetupIssue { get { return _ChangeCandidateForSetupIssue; } set { _ChangeCandidateForSetupIssue = value; } }

	public virtual CommandWithSenderAndArgument<ModelCenterViewModel, SetupMode> SetSetupMode { get { return _SetSetupMode; } set { _SetSetupMode = value; } }

	/// <summary>
	/// Pass-through accessors for the Parent* references.
	/// </summary>
	public virtual DistrictSelectionManagerViewModel ParentDistrictSelectionManager { get { return _ParentDistrictSelectionManager; } set { _ParentDistrictSelectionManager = value; } }

	public virtual NotificationCenterViewModel ParentNotificationCenter { get { return _ParentNotificationCenter; } set { _ParentNotificationCenter = value; } }

	public virtual EventsSystemViewModel ParentEventsSystem { get { return _ParentEventsSystem; } set { _ParentEventsSystem = value; } }

	public virtual RandomizeSetupViewModel ParentRandomizeSetup { get { return _ParentRandomizeSetup; } set { _ParentRandomizeSetup = value; } }

	public virtual ReputationDecayManagerViewModel ParentReputationDecayManager { get { return _ParentReputationDecayManager; } set { _ParentReputationDecayManager = value; } }

	public virtual WeekendReportViewModel ParentWeekendReport { get { return _ParentWeekendReport; } set { _ParentWeekendReport = value; } }

	public virtual GameTrackerViewModel ParentGameTracker { get { return _ParentGameTracker; } set { _ParentGameTracker = value; } }

	public virtual PersistenceManagerViewModel ParentPersistenceManager { get { return _ParentPersistenceManager; } set { _ParentPersistenceManager = value; } }

	/// <summary>
	/// Precondition: the controller must be a ModelCenterControllerBase. The "as" cast gives null
	/// for any other type, and the first method-group access on that null reference would fail. The
	/// 23 commands are each built here in the same order that FillCommands lists them.
	/// </summary>
	protected override void WireCommands(Controller controller)
	{
		ModelCenterControllerBase typedController = controller as ModelCenterControllerBase;

		{
			// Each command captures this instance as the sender and a controller method as the
			// handler. Invoking the command therefore runs the controller method against this view
			// model. Commands with an argument type also pass that argument through.
			SetSelectedDistrictSet = new CommandWithSenderAndArgument<ModelCenterViewModel, string>(this, typedController.SetSelectedDistrictSet);
		}

		{
			SetCandidate1StartingDistrict = new CommandWithSenderAndArgument<ModelCenterViewModel, string>(this, typedController.SetCandidate1StartingDistrict);
		}

		{
			AddCandidate1Issue = new CommandWithSenderAndArgument<ModelCenterViewModel, IssueViewModel>(this, typedController.AddCandidate1Issue);
		}

		{
			ChangeCandidate1Issue = new CommandWithSenderAndArgument<ModelCenterViewModel, ChangeIssueData>(this, typedController.ChangeCandidate1Issue);
		}

		{
			SetupCandidateStaff = new CommandWithSenderAndArgument<ModelCenterViewModel, CandidateViewModel>(this, typedController.SetupCandidateStaff);
		}

		{
			// Commands built as CommandWithSender carry no argument. FillCommands marks exactly
			// these with typeof(void).
			SetupOpponent = new CommandWithSender<ModelCenterViewModel>(this, typedController.SetupOpponent);
		}

		{
			SetupOpponentBonuses = new CommandWithSender<ModelCenterViewModel>(this, typedController.SetupOpponentBonuses);
		}

		{
			SetupCandidatesStartingDistrict = new CommandWithSender<ModelCenterViewModel>(this, typedController.SetupCandidatesStartingDistrict);
		}

		{
			MoveAllStaffToStartingDistrict = new CommandWithSender<ModelCenterViewModel>(this, typedController.MoveAllStaffToStartingDistrict);
		}

		{
			PrepareDistrictsReputation = new CommandWithSender<ModelCenterViewModel>(this, typedController.PrepareDistrictsReputation);
		}

		{
			PrepareDistrictsScandal = new CommandWithSender<ModelCenterViewModel>(this, typedController.PrepareDistrictsScandal);
		}

		{
			ResolveStartingBonuses = new CommandWithSender<ModelCenterViewModel>(this, typedController.ResolveStartingBonuses);
		}

		{
			PrepareDistrictFunds = new CommandWithSender<ModelCenterViewModel>(this, typedController.PrepareDistrictFunds);
		}

		{
			Reset = new CommandWithSender<ModelCenterViewModel>(this, typedController.Reset);
		}

		{
			SetupRandomStaff = new CommandWithSender<ModelCenterViewModel>(this, typedController.SetupRandomStaff);
		}

		{
			SetOpponentType = new CommandWithSenderAndArgument<ModelCenterViewModel, string>(this, typedController.SetOpponentType);
		}

		{
			SetDifficulty = new CommandWithSenderAndArgument<ModelCenterViewModel, string>(this, typedController.SetDifficulty);
		}

		{
			RandomizeCandidate1Bonuses = new CommandWithSender<ModelCenterViewModel>(this, typedController.RandomizeCandidate1Bonuses);
		}

		{
			FinalizeSetup = new CommandWithSender<ModelCenterViewModel>(this, typedController.FinalizeSetup);
		}

		{
			SetCandidateForSetupStartingDistrict = new CommandWithSenderAndArgument<ModelCenterViewModel, string>(this, typedController.SetCandidateForSetupStartingDistrict);
		}

		{
			AddCandidateForSetupIssue = new CommandWithSenderAndArgument<ModelCenterViewModel, IssueViewModel>(this, typedController.AddCandidateForSetupIssue);
		}

		{
			ChangeCandidateForSetupIssue = new CommandWithSenderAndArgument<ModelCenterViewModel, ChangeIssueData>(this, typedController.ChangeCandidateForSetupIssue);
		}

		{
			SetSetupMode = new CommandWithSenderAndArgument<ModelCenterViewModel, SetupMode>(this, typedController.SetSetupMode);
		}
	}

	/// <summary>
	/// Writes the base class's data first, then this class's values under fixed keys. Read uses the
	/// same keys in the same order, so any field added here needs a matching line there.
	/// </summary>
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);

        // The two child managers are written as nested objects only when the stream requests deep
        // serialization. On a shallow stream they are left out entirely.
        if (stream.DeepSerialize)
        {
            stream.SerializeObject("CandidatesManager", CandidatesManager);
        }

        if (stream.DeepSerialize)
        {
            stream.SerializeObject("DistrictsManager", DistrictsManager);
        }

		stream.SerializeString("OpponentType", OpponentType);

		stream.SerializeString("OpponentAction", OpponentAction);

		stream.SerializeString("Difficulty", Difficulty);

		stream.SerializeString("CampaignId", CampaignId);

		// Stores the enum as its underlying integer. SetupMode.TwoPlayer, for example, is saved as
		// whatever int that member has, so reordering or renumbering the enum changes how existing
		// saved values read back.
		stream.SerializeInt("SetupMode", (int)SetupMode);
	}

	/// <summary>
	/// Mirrors Write. Values are assigned through the public properties rather than the backing
	/// holders, so the child-manager setters run during loading.
	/// </summary>
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);

        if (stream.DeepSerialize)
        {
            // Assigning through the CandidatesManager setter links a non-null deserialized child
            // back to this instance via ParentModelCenter.
            CandidatesManager = stream.DeserializeObject<CandidatesManagerViewModel>("CandidatesManager");
        }

        if (stream.DeepSerialize)
        {
            // Same as above for the districts child: the setter sets its ParentModelCenter when
            // the result is non-null.
            DistrictsManager = stream.DeserializeObject<DistrictsManagerViewModel>("DistrictsManager");
        }

		OpponentType = stream.DeserializeString("OpponentType");

		OpponentAction = stream.DeserializeString("OpponentAction");

		Difficulty = stream.DeserializeString("Difficulty");

		CampaignId = stream.DeserializeString("CampaignId");

		// The int is cast straight to SetupMode. An integer with no matching member becomes an
		// undefined enum value without any error at this point.
		SetupMode = (SetupMode)stream.DeserializeInt("SetupMode");
	}

	/// <summary>
	/// Only defers to the base class. Any teardown this class adds should come after the base call,
	/// keeping the base behavior intact.
	/// </summary>
	public override void Unbind()
	{
		base.Unbind();
	}

	/// <summary>
	/// Registers each property holder with four boolean flags, after the base class's entries. The
	/// two child view models have the first flag set, the two collections the second, and the
	/// enum-typed SetupMode and OpponentStaffTypes the third.
	/// </summary>
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
	    list.Add(new ViewModelPropertyInfo(_CandidatesManagerProperty, true, false, false, false));
	    list.Add(new ViewModelPropertyInfo(_DistrictsManagerProperty, true, false, false, false));
	    list.Add(new ViewModelPropertyInfo(_OpponentTypeProperty, false, false, false, false));
	    list.Add(new ViewModelPropertyInfo(_OpponentActionProperty, false, false, false, false));
	    list.Add(new ViewModelPropertyInfo(_DifficultyProperty, false, false, false, false));
	    list.Add(new ViewModelPropertyInfo(_CampaignIdProperty, false, false, false, false));
	    list.Add(new ViewModelPropertyInfo(_SetupModeProperty, false, false, true, false));
	    list.Add(new ViewModelPropertyInfo(_OpponentTraitsProperty, false, true, false, false));
	    list.Add(new ViewModelPropertyInfo(_OpponentStaffTypesProperty, false, true, true, false));
	}

	/// <summary>
	/// Lists every command under the same name as its property, with its argument type. Commands
	/// that take no argument use typeof(void). The list must stay in step with WireCommands,
	/// because an entry here reads whatever command object the property currently holds, and that
	/// may be null if wiring has not run.
	/// </summary>
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	    list.Add(new ViewModelCommandInfo("SetSelectedDistrictSet", SetSelectedDistrictSet) { ParameterType = typeof(string) });
	    list.Add(new ViewModelCommandInfo("SetCandidate1StartingDistrict", SetCandidate1StartingDistrict) { ParameterType = typeof(string) });
	    list.Add(new ViewModelCommandInfo("AddCandidate1Issue", AddCandidate1Issue) { ParameterType = typeof(IssueViewModel) });
	    list.Add(new ViewModelCommandInfo("ChangeCandidate1Issue", ChangeCandidate1Issue) { ParameterType = typeof(ChangeIssueData) });
	    list.Add(new ViewModelCommandInfo("SetupCandidateStaff", SetupCandidateStaff) { ParameterType = typeof(CandidateViewModel) });
	    list.Add(new ViewModelCommandInfo("SetupOpponent", SetupOpponent) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("SetupOpponentBonuses", SetupOpponentBonuses) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("SetupCandidatesStartingDistrict", SetupCandidatesStartingDistrict) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("MoveAllStaffToStartingDistrict", MoveAllStaffToStartingDistrict) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("PrepareDistrictsReputation", PrepareDistrictsReputation) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("PrepareDistrictsScandal", PrepareDistrictsScandal) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("ResolveStartingBonuses", ResolveStartingBonuses) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("PrepareDistrictFunds", PrepareDistrictFunds) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("Reset", Reset) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("SetupRandomStaff", SetupRandomStaff) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("SetOpponentType", SetOpponentType) { ParameterType = typeof(string) });
	    list.Add(new ViewModelCommandInfo("SetDifficulty", SetDifficulty) { ParameterType = typeof(string) });
	    list.Add(new ViewModelCommandInfo("RandomizeCandidate1Bonuses", RandomizeCandidate1Bonuses) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("FinalizeSetup", FinalizeSetup) { ParameterType = typeof(void) });
	    list.Add(new ViewModelCommandInfo("SetCandidateForSetupStartingDistrict", SetCandidateForSetupStartingDistrict) { ParameterType = typeof(string) });
	    list.Add(new ViewModelCommandInfo("AddCandidateForSetupIssue", AddCandidateForSetupIssue) { ParameterType = typeof(IssueViewModel) });
	    list.Add(new ViewModelCommandInfo("ChangeCandidateForSetupIssue", ChangeCandidateForSetupIssue) { ParameterType = typeof(ChangeIssueData) });
	    // SetSetupMode takes the enum directly as its argument, not the text form that Convert
	    // accepts.
	    list.Add(new ViewModelCommandInfo("SetSetupMode", SetSetupMode) { ParameterType = typeof(SetupMode) });
	}
}
