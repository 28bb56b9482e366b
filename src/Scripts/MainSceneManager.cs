/// <summary>
/// Holds one instance of each of 85 controller types for the main scene and hands them to the
/// dependency container. Each controller sits in a private backing field that stays null until its
/// virtual, Inject-marked property is first read. On that read the getter constructs the
/// controller, copies this manager's Container into it and caches it. Setup calls base.Setup, then
/// reads every property in declaration order and passes each instance to
/// Container.RegisterController under its declared type. It calls Container.InjectAll only once the
/// whole set is registered. Initialize only forwards to the base class, and a settings object is
/// created together with the manager.
/// </summary>
public class MainSceneManagerBase : SceneManager
{
	/// <summary>
	/// Backing fields for the controller properties below. Each field is null until its getter runs
	/// or its setter assigns a value, and in this class only the matching property reads or writes
	/// it.
	/// </summary>
	private CandidatesManagerController _CandidatesManagerController;
	private StaffSelectionManagerController _StaffSelectionManagerController;
	private DistrictSelectionManagerController _DistrictSelectionManagerController;
	private CampaignManagerController _CampaignManagerController;
	private LastDaySettingsController _LastDaySettingsController;
	private ActionNotificationController _ActionNotificationController;
	private NotificationCenterController _NotificationCenterController;
	private ModelCenterController _ModelCenterController;
	private RandomizeSetupController _RandomizeSetupController;
	private DistrictsManagerController _DistrictsManagerController;
	private StaffSelectionController _StaffSelectionController;
	private ReputationDecayManagerController _ReputationDecayManagerController;
	private ReputationDecayController _ReputationDecayController;
	private WeekendReportController _WeekendReportController;
	private VoteTallyController _VoteTallyController;
	private GameTrackerController _GameTrackerController;
	private GameEventController _GameEventController;
	private PropertyController _PropertyController;
	private ScandalNotificationController _ScandalNotificationController;
	private ScandalRelationshipNotificationController _ScandalRelationshipNotificationController;
	private DistrictAcquisitionNotificationController _DistrictAcquisitionNotificationController;
	private StaffActionsManagerController _StaffActionsManagerController;
	private PersistenceManagerController _PersistenceManagerController;
	private FundsDepletedNotificationController _FundsDepletedNotificationController;
	private LeadingNotificationController _LeadingNotificationController;
	private PopularNotificationController _PopularNotificationController;
	private PopularRelationshipNotificationController _PopularRelationshipNotificationController;
	private InfluentialNotificationController _InfluentialNotificationController;
	private InfluentialRelationshipNotificationController _InfluentialRelationshipNotificationController;
	private CapturedNotificationController _CapturedNotificationController;
	private CapturedRelationshipNotificationController _CapturedRelationshipNotificationController;
	private LostSupportNotificationController _LostSupportNotificationController;
	private LostSupportRelationshipNotificationController _LostSupportRelationshipNotificationController;
	private AchievementNotificationController _AchievementNotificationController;
	private EnemyActionNotificationController _EnemyActionNotificationController;
	private AchievementCenterController _AchievementCenterController;
	private AchievementController _AchievementController;
	private ActionEntryController _ActionEntryController;
	private OpponentEventNotificationController _OpponentEventNotificationController;
	private QuickPlaySettingsController _QuickPlaySettingsController;
	private CandidateController _CandidateController;
	private DistrictController _DistrictController;
	private StaffController _StaffController;
	private IssueController _IssueController;
	private ConcernController _ConcernController;
	private ReputationController _ReputationController;
	private LastDayActionController _LastDayActionController;
	private PatronController _PatronController;
	private RelationshipController _RelationshipController;
	private ScandalController _ScandalController;
	private PenaltyController _PenaltyController;
	private CandidateBonusController _CandidateBonusController;
	private ParameterController _ParameterController;
	private FundsController _FundsController;
	private VisitController _VisitController;
	private ActionCountController _ActionCountController;
	private CampaignController _CampaignController;
	private SortieController _SortieController;
	private BribeController _BribeController;
	private BlockadeController _BlockadeController;
	private StaffActionController _StaffActionController;
	private GiftController _GiftController;
	private MoveController _MoveController;
	private UseCommandPointsController _UseCommandPointsController;
	private RaiseFundsController _RaiseFundsController;
	private FabricateController _FabricateController;
	private TerrorizeController _TerrorizeController;
	private SettleController _SettleController;
	private ExpelController _ExpelController;
	private InvestigateController _InvestigateController;
	private DonController _DonController;
	private ReportController _ReportController;
	private PowerInterruptionController _PowerInterruptionController;
	private DistractVotersController _DistractVotersController;
	private PeoplePowerController _PeoplePowerController;
	private InspireController _InspireController;
	private HopController _HopController;
	private EventEntryController _EventEntryController;
	private EventChoiceController _EventChoiceController;
	private EventsSystemController _EventsSystemController;
	private EventInstanceController _EventInstanceController;
	private EventCandidateInfoController _EventCandidateInfoController;
	private CandidateProcessedEventController _CandidateProcessedEventController;
	private TutorialSetController _TutorialSetController;
	/// <summary>
	/// Last of the 85 backing fields. The field order here is the same as the property order and
	/// the registration order in Setup.
	/// </summary>
	private TutorialManagerController _TutorialManagerController;

	/// <summary>
	/// Unlike the controllers, the settings object is built together with the manager rather than
	/// on demand. Because it is a public field, outside code can reassign it, including to null.
	/// </summary>
	public MainSceneManagerSettings _MainSceneManagerSettings = new MainSceneManagerSettings();
	
	/// <summary>
	/// Every controller property has this shape: it creates its controller when first read, has a
	/// plain setter, and is virtual so a derived scene manager can supply its own instance. The
	/// Inject attribute marks it as an injection point for the container.
	/// </summary>
	[Inject()]
	public virtual CandidatesManagerController CandidatesManagerController
	{
		// Every read after the first returns the cached instance, so all callers, Setup included,
		// see the same object until the setter replaces it.
		get
		{
			// A null field means either this is the first read or the setter has cleared the
			// field; in both cases this read builds a new controller.
			if (this._CandidatesManagerController == null)
			{
				// Built with the parameterless constructor; apart from Container, the controller
				// gets no state from this manager.
				this._CandidatesManagerController = new CandidatesManagerController();
				// Copies the manager's Container as it is at this moment. If Container is
				// reassigned later, this controller keeps the old reference, and if Container is
				// still null here, the controller gets null.
				this._CandidatesManagerController.Container = Container;
			}
			// Returns the field rather than a new object, so only a null field leads to another
			// construction.
			return this._CandidatesManagerController;
		}
		// The setter stores the value as given and does not copy Container into it, so an instance
		// assigned here keeps whatever Container it already carries.
		set
		{
			// An assignment made after Setup changes what later reads return, but not the instance
			// Setup already passed to RegisterController.
			this._CandidatesManagerController = value;
		}
	}
					
	/// <summary>
	/// Same lazy pattern. The first read, whether from Setup or from elsewhere, builds the
	/// StaffSelectionManagerController and fixes its Container.
	/// </summary>
	[Inject()]
	public virtual StaffSelectionManagerController StaffSelectionManagerController
	{
		get
		{
			if (this._StaffSelectionManagerController == null)
			{
				this._StaffSelectionManagerController = new StaffSelectionManagerController();
				this._StaffSelectionManagerController.Container = Container;
			}
			return this._StaffSelectionManagerController;
		}
		set
		{
			this._StaffSelectionManagerController = value;
		}
	}
					
	/// <summary>
	/// Virtual, so an override may return a different object. Setup registers whatever this
	/// property yields, still with DistrictSelectionManagerController as the type argument.
	/// </summary>
	[Inject()]
	public virtual DistrictSelectionManagerController DistrictSelectionManagerController
	{
		get
		{
			if (this._DistrictSelectionManagerController == null)
			{
				this._DistrictSelectionManagerController = new DistrictSelectionManagerController();
				this._DistrictSelectionManagerController.Container = Container;
			}
			return this._DistrictSelectionManagerController;
		}
		set
		{
			this._DistrictSelectionManagerController = value;
		}
	}
					
	/// <summary>
	/// Assigning null through the setter makes the next read construct a new
	/// CampaignManagerController wired to the Container current at that moment.
	/// </summary>
	[Inject()]
	public virtual CampaignManagerController CampaignManagerController
	{
		get
		{
			if (this._CampaignManagerController == null)
			{
				this._CampaignManagerController = new CampaignManagerController();
				this._CampaignManagerController.Container = Container;
			}
			return this._CampaignManagerController;
		}
		set
		{
			this._CampaignManagerController = value;
		}
	}
					
	/// <summary>
	/// An instance assigned through the setter skips the Container copy in the getter, so it must
	/// already carry the Container it should use.
	/// </summary>
	[Inject()]
	public virtual LastDaySettingsController LastDaySettingsController
	{
		get
		{
			if (this._LastDaySettingsController == null)
			{
				this._LastDaySettingsController = new LastDaySettingsController();
				this._LastDaySettingsController.Container = Container;
			}
			return this._LastDaySettingsController;
		}
		set
		{
			this._LastDaySettingsController = value;
		}
	}
					
	/// <summary>
	/// Built on demand: until something reads this property, no ActionNotificationController exists
	/// and its backing field stays null.
	/// </summary>
	[Inject()]
	public virtual ActionNotificationController ActionNotificationController
	{
		get
		{
			if (this._ActionNotificationController == null)
			{
				this._ActionNotificationController = new ActionNotificationController();
				this._ActionNotificationController.Container = Container;
			}
			return this._ActionNotificationController;
		}
		set
		{
			this._ActionNotificationController = value;
		}
	}
					
	/// <summary>
	/// Every reader gets the one cached NotificationCenterController, so any state it keeps is
	/// visible to all readers of this property.
	/// </summary>
	[Inject()]
	public virtual NotificationCenterController NotificationCenterController
	{
		get
		{
			if (this._NotificationCenterController == null)
			{
				this._NotificationCenterController = new NotificationCenterController();
				this._NotificationCenterController.Container = Container;
			}
			return this._NotificationCenterController;
		}
		set
		{
			this._NotificationCenterController = value;
		}
	}
					
	/// <summary>
	/// Same lazy getter and plain setter as the others. If nothing has read the property earlier,
	/// Setup's read is what creates the ModelCenterController.
	/// </summary>
	[Inject()]
	public virtual ModelCenterController ModelCenterController
	{
		get
		{
			if (this._ModelCenterController == null)
			{
				this._ModelCenterController = new ModelCenterController();
				this._ModelCenterController.Container = Container;
			}
			return this._ModelCenterController;
		}
		set
		{
			this._ModelCenterController = value;
		}
	}
					
	/// <summary>
	/// If this property is read before base.Setup has run, the controller keeps Container as it
	/// stood then, which may not be the container Setup later registers it with.
	/// </summary>
	[Inject()]
	public virtual RandomizeSetupController RandomizeSetupController
	{
		get
		{
			if (this._RandomizeSetupController == null)
			{
				this._RandomizeSetupController = new RandomizeSetupController();
				this._RandomizeSetupController.Container = Container;
			}
			return this._RandomizeSetupController;
		}
		set
		{
			this._RandomizeSetupController = value;
		}
	}
					
	/// <summary>
	/// Setup registers what this getter returns under the DistrictsManagerController type, so a
	/// subclass instance returned by an override is still registered under that base type.
	/// </summary>
	[Inject()]
	public virtual DistrictsManagerController DistrictsManagerController
	{
		get
		{
			if (this._DistrictsManagerController == null)
			{
				this._DistrictsManagerController = new DistrictsManagerController();
				this._DistrictsManagerController.Container = Container;
			}
			return this._DistrictsManagerController;
		}
		set
		{
			this._DistrictsManagerController = value;
		}
	}
					
	/// <summary>
	/// Separate from StaffSelectionManagerController: each has its own field, property and
	/// registration, and neither getter touches the other.
	/// </summary>
	[Inject()]
	public virtual StaffSelectionController StaffSelectionController
	{
		get
		{
			if (this._StaffSelectionController == null)
			{
				this._StaffSelectionController = new StaffSelectionController();
				this._StaffSelectionController.Container = Container;
			}
			return this._StaffSelectionController;
		}
		set
		{
			this._StaffSelectionController = value;
		}
	}
					
	/// <summary>
	/// Creates a ReputationDecayManagerController only when the field is null. A non-null value set
	/// earlier is returned untouched, even if it has no Container.
	/// </summary>
	[Inject()]
	public virtual ReputationDecayManagerController ReputationDecayManagerController
	{
		get
		{
			if (this._ReputationDecayManagerController == null)
			{
				this._ReputationDecayManagerController = new ReputationDecayManagerController();
				this._ReputationDecayManagerController.Container = Container;
			}
			return this._ReputationDecayManagerController;
		}
		set
		{
			this._ReputationDecayManagerController = value;
		}
	}
					
	/// <summary>
	/// Separate from ReputationDecayManagerController. Setup registers both, the manager type
	/// first, in declaration order.
	/// </summary>
	[Inject()]
	public virtual ReputationDecayController ReputationDecayController
	{
		get
		{
			if (this._ReputationDecayController == null)
			{
				this._ReputationDecayController = new ReputationDecayController();
				this._ReputationDecayController.Container = Container;
			}
			return this._ReputationDecayController;
		}
		set
		{
			this._ReputationDecayController = value;
		}
	}
					
	/// <summary>
	/// A derived class that overrides this property takes over creation completely. The base field
	/// and its lazy logic are used only if the override calls base.
	/// </summary>
	[Inject()]
	public virtual WeekendReportController WeekendReportController
	{
		get
		{
			if (this._WeekendReportController == null)
			{
				this._WeekendReportController = new WeekendReportController();
				this._WeekendReportController.Container = Container;
			}
			return this._WeekendReportController;
		}
		set
		{
			this._WeekendReportController = value;
		}
	}
					
	/// <summary>
	/// Replacing the WeekendReportController or VoteTallyController through its setter drops only
	/// this class's reference to the old object.
	/// </summary>
	[Inject()]
	public virtual VoteTallyController VoteTallyController
	{
		get
		{
			if (this._VoteTallyController == null)
			{
				this._VoteTallyController = new VoteTallyController();
				this._VoteTallyController.Container = Container;
			}
			return this._VoteTallyController;
		}
		set
		{
			this._VoteTallyController = value;
		}
	}
					
	/// <summary>
	/// The base getter never returns null, because a null field is filled before the return; only
	/// an override could yield null.
	/// </summary>
	[Inject()]
	public virtual GameTrackerController GameTrackerController
	{
		get
		{
			if (this._GameTrackerController == null)
			{
				this._GameTrackerController = new GameTrackerController();
				this._GameTrackerController.Container = Container;
			}
			return this._GameTrackerController;
		}
		set
		{
			this._GameTrackerController = value;
		}
	}
					
	/// <summary>
	/// The new GameEventController receives Container right after construction, before any caller
	/// sees it.
	/// </summary>
	[Inject()]
	public virtual GameEventController GameEventController
	{
		get
		{
			if (this._GameEventController == null)
			{
				this._GameEventController = new GameEventController();
				this._GameEventController.Container = Container;
			}
			return this._GameEventController;
		}
		set
		{
			this._GameEventController = value;
		}
	}
					
	/// <summary>
	/// Despite its name, this is a controller type, not a C# property. It follows the same lazy
	/// creation and is registered in Setup like the rest.
	/// </summary>
	[Inject()]
	public virtual PropertyController PropertyController
	{
		get
		{
			if (this._PropertyController == null)
			{
				this._PropertyController = new PropertyController();
				this._PropertyController.Container = Container;
			}
			return this._PropertyController;
		}
		set
		{
			this._PropertyController = value;
		}
	}
					
	/// <summary>
	/// Each notification controller, ScandalNotificationController included, is a separate
	/// instance; no getter shares or reuses another getter's object.
	/// </summary>
	[Inject()]
	public virtual ScandalNotificationController ScandalNotificationController
	{
		get
		{
			if (this._ScandalNotificationController == null)
			{
				this._ScandalNotificationController = new ScandalNotificationController();
				this._ScandalNotificationController.Container = Container;
			}
			return this._ScandalNotificationController;
		}
		set
		{
			this._ScandalNotificationController = value;
		}
	}
					
	/// <summary>
	/// Kept apart from ScandalNotificationController, with its own field, its own lazy creation and
	/// its own registration under its own type.
	/// </summary>
	[Inject()]
	public virtual ScandalRelationshipNotificationController ScandalRelationshipNotificationController
	{
		get
		{
			if (this._ScandalRelationshipNotificationController == null)
			{
				this._ScandalRelationshipNotificationController = new ScandalRelationshipNotificationController();
				this._ScandalRelationshipNotificationController.Container = Container;
			}
			return this._ScandalRelationshipNotificationController;
		}
		set
		{
			this._ScandalRelationshipNotificationController = value;
		}
	}
					
	/// <summary>
	/// Built on first read with the manager's Container. A replacement is what Setup registers only
	/// if the setter runs before Setup reads the property.
	/// </summary>
	[Inject()]
	public virtual DistrictAcquisitionNotificationController DistrictAcquisitionNotificationController
	{
		get
		{
			if (this._DistrictAcquisitionNotificationController == null)
			{
				this._DistrictAcquisitionNotificationController = new DistrictAcquisitionNotificationController();
				this._DistrictAcquisitionNotificationController.Container = Container;
			}
			return this._DistrictAcquisitionNotificationController;
		}
		set
		{
			this._DistrictAcquisitionNotificationController = value;
		}
	}
					
	/// <summary>
	/// Separate from StaffActionController further down. Both are created lazily and registered
	/// separately, with this manager type earlier in Setup.
	/// </summary>
	[Inject()]
	public virtual StaffActionsManagerController StaffActionsManagerController
	{
		get
		{
			if (this._StaffActionsManagerController == null)
			{
				this._StaffActionsManagerController = new StaffActionsManagerController();
				this._StaffActionsManagerController.Container = Container;
			}
			return this._StaffActionsManagerController;
		}
		set
		{
			this._StaffActionsManagerController = value;
		}
	}
					
	/// <summary>
	/// The getter does not ask the container for an existing PersistenceManagerController; it
	/// checks only this class's own field.
	/// </summary>
	[Inject()]
	public virtual PersistenceManagerController PersistenceManagerController
	{
		get
		{
			if (this._PersistenceManagerController == null)
			{
				this._PersistenceManagerController = new PersistenceManagerController();
				this._PersistenceManagerController.Container = Container;
			}
			return this._PersistenceManagerController;
		}
		set
		{
			this._PersistenceManagerController = value;
		}
	}
					
	/// <summary>
	/// If a value is set before Setup, Setup registers that value instead of building one, because
	/// the getter then finds the field non-null.
	/// </summary>
	[Inject()]
	public virtual FundsDepletedNotificationController FundsDepletedNotificationController
	{
		get
		{
			if (this._FundsDepletedNotificationController == null)
			{
				this._FundsDepletedNotificationController = new FundsDepletedNotificationController();
				this._FundsDepletedNotificationController.Container = Container;
			}
			return this._FundsDepletedNotificationController;
		}
		set
		{
			this._FundsDepletedNotificationController = value;
		}
	}
					
	/// <summary>
	/// Container is written once, when this class creates the controller, and this getter never
	/// refreshes it afterwards.
	/// </summary>
	[Inject()]
	public virtual LeadingNotificationController LeadingNotificationController
	{
		get
		{
			if (this._LeadingNotificationController == null)
			{
				this._LeadingNotificationController = new LeadingNotificationController();
				this._LeadingNotificationController.Container = Container;
			}
			return this._LeadingNotificationController;
		}
		set
		{
			this._LeadingNotificationController = value;
		}
	}
					
	/// <summary>
	/// Registered in Setup just before PopularRelationshipNotificationController, matching the
	/// declaration order of the two properties.
	/// </summary>
	[Inject()]
	public virtual PopularNotificationController PopularNotificationController
	{
		get
		{
			if (this._PopularNotificationController == null)
			{
				this._PopularNotificationController = new PopularNotificationController();
				this._PopularNotificationController.Container = Container;
			}
			return this._PopularNotificationController;
		}
		set
		{
			this._PopularNotificationController = value;
		}
	}
					
	/// <summary>
	/// Created independently of PopularNotificationController; reading one property never builds
	/// the other.
	/// </summary>
	[Inject()]
	public virtual PopularRelationshipNotificationController PopularRelationshipNotificationController
	{
		get
		{
			if (this._PopularRelationshipNotificationController == null)
			{
				this._PopularRelationshipNotificationController = new PopularRelationshipNotificationController();
				this._PopularRelationshipNotificationController.Container = Container;
			}
			return this._PopularRelationshipNotificationController;
		}
		set
		{
			this._PopularRelationshipNotificationController = value;
		}
	}
					
	/// <summary>
	/// Virtual, so a derived manager can return a preconfigured InfluentialNotificationController,
	/// which Setup then registers in place of a default one.
	/// </summary>
	[Inject()]
	public virtual InfluentialNotificationController InfluentialNotificationController
	{
		get
		{
			if (this._InfluentialNotificationController == null)
			{
				this._InfluentialNotificationController = new InfluentialNotificationController();
				this._InfluentialNotificationController.Container = Container;
			}
			return this._InfluentialNotificationController;
		}
		set
		{
			this._InfluentialNotificationController = value;
		}
	}
					
	/// <summary>
	/// Assigning null resets this controller. The next read, possibly Setup's, builds a new one,
	/// and this class no longer refers to the previous object.
	/// </summary>
	[Inject()]
	public virtual InfluentialRelationshipNotificationController InfluentialRelationshipNotificationController
	{
		get
		{
			if (this._InfluentialRelationshipNotificationController == null)
			{
				this._InfluentialRelationshipNotificationController = new InfluentialRelationshipNotificationController();
				this._InfluentialRelationshipNotificationController.Container = Container;
			}
			return this._InfluentialRelationshipNotificationController;
		}
		set
		{
			this._InfluentialRelationshipNotificationController = value;
		}
	}
					
	/// <summary>
	/// Same shape as the other notification controllers; every read after the first returns the
	/// cached CapturedNotificationController.
	/// </summary>
	[Inject()]
	public virtual CapturedNotificationController CapturedNotificationController
	{
		get
		{
			if (this._CapturedNotificationController == null)
			{
				this._CapturedNotificationController = new CapturedNotificationController();
				this._CapturedNotificationController.Container = Container;
			}
			return this._CapturedNotificationController;
		}
		set
		{
			this._CapturedNotificationController = value;
		}
	}
					
	/// <summary>
	/// Like the other relationship variants, it has its own backing field and is built and
	/// registered separately from CapturedNotificationController.
	/// </summary>
	[Inject()]
	public virtual CapturedRelationshipNotificationController CapturedRelationshipNotificationController
	{
		get
		{
			if (this._CapturedRelationshipNotificationController == null)
			{
				this._CapturedRelationshipNotificationController = new CapturedRelationshipNotificationController();
				this._CapturedRelationshipNotificationController.Container = Container;
			}
			return this._CapturedRelationshipNotificationController;
		}
		set
		{
			this._CapturedRelationshipNotificationController = value;
		}
	}
					
	/// <summary>
	/// Created with the parameterless constructor and given only Container; this class sets no
	/// other state on LostSupportNotificationController.
	/// </summary>
	[Inject()]
	public virtual LostSupportNotificationController LostSupportNotificationController
	{
		get
		{
			if (this._LostSupportNotificationController == null)
			{
				this._LostSupportNotificationController = new LostSupportNotificationController();
				this._LostSupportNotificationController.Container = Container;
			}
			return this._LostSupportNotificationController;
		}
		set
		{
			this._LostSupportNotificationController = value;
		}
	}
					
	/// <summary>
	/// Registered right after LostSupportNotificationController in Setup, since the registration
	/// order follows the property declarations.
	/// </summary>
	[Inject()]
	public virtual LostSupportRelationshipNotificationController LostSupportRelationshipNotificationController
	{
		get
		{
			if (this._LostSupportRelationshipNotificationController == null)
			{
				this._LostSupportRelationshipNotificationController = new LostSupportRelationshipNotificationController();
				this._LostSupportRelationshipNotificationController.Container = Container;
			}
			return this._LostSupportRelationshipNotificationController;
		}
		set
		{
			this._LostSupportRelationshipNotificationController = value;
		}
	}
					
	/// <summary>
	/// A setter assignment does not register the new object. In this class, only Setup's call to
	/// RegisterController passes an instance to the container.
	/// </summary>
	[Inject()]
	public virtual AchievementNotificationController AchievementNotificationController
	{
		get
		{
			if (this._AchievementNotificationController == null)
			{
				this._AchievementNotificationController = new AchievementNotificationController();
				this._AchievementNotificationController.Container = Container;
			}
			return this._AchievementNotificationController;
		}
		set
		{
			this._AchievementNotificationController = value;
		}
	}
					
	/// <summary>
	/// The getter checks only for null; an instance whose Container is null or out of date is
	/// returned as it is.
	/// </summary>
	[Inject()]
	public virtual EnemyActionNotificationController EnemyActionNotificationController
	{
		get
		{
			if (this._EnemyActionNotificationController == null)
			{
				this._EnemyActionNotificationController = new EnemyActionNotificationController();
				this._EnemyActionNotificationController.Container = Container;
			}
			return this._EnemyActionNotificationController;
		}
		set
		{
			this._EnemyActionNotificationController = value;
		}
	}
					
	/// <summary>
	/// Separate from AchievementController and AchievementNotificationController; all three are
	/// built lazily and registered one by one under their own types.
	/// </summary>
	[Inject()]
	public virtual AchievementCenterController AchievementCenterController
	{
		get
		{
			if (this._AchievementCenterController == null)
			{
				this._AchievementCenterController = new AchievementCenterController();
				this._AchievementCenterController.Container = Container;
			}
			return this._AchievementCenterController;
		}
		set
		{
			this._AchievementCenterController = value;
		}
	}
					
	/// <summary>
	/// If a derived class overrides AchievementController, Setup's generic call still uses the
	/// declared type AchievementController as its type argument.
	/// </summary>
	[Inject()]
	public virtual AchievementController AchievementController
	{
		get
		{
			if (this._AchievementController == null)
			{
				this._AchievementController = new AchievementController();
				this._AchievementController.Container = Container;
			}
			return this._AchievementController;
		}
		set
		{
			this._AchievementController = value;
		}
	}
					
	/// <summary>
	/// Built on first access and then cached. The setter can put another ActionEntryController in
	/// place before Setup if a different one should be registered.
	/// </summary>
	[Inject()]
	public virtual ActionEntryController ActionEntryController
	{
		get
		{
			if (this._ActionEntryController == null)
			{
				this._ActionEntryController = new ActionEntryController();
				this._ActionEntryController.Container = Container;
			}
			return this._ActionEntryController;
		}
		set
		{
			this._ActionEntryController = value;
		}
	}
					
	/// <summary>
	/// Repeated reads return the same OpponentEventNotificationController, so the getter allocates
	/// at most once each time the field is null.
	/// </summary>
	[Inject()]
	public virtual OpponentEventNotificationController OpponentEventNotificationController
	{
		get
		{
			if (this._OpponentEventNotificationController == null)
			{
				this._OpponentEventNotificationController = new OpponentEventNotificationController();
				this._OpponentEventNotificationController.Container = Container;
			}
			return this._OpponentEventNotificationController;
		}
		set
		{
			this._OpponentEventNotificationController = value;
		}
	}
					
	/// <summary>
	/// Separate from LastDaySettingsController; each of the two has its own lazily built instance
	/// and its own registration.
	/// </summary>
	[Inject()]
	public virtual QuickPlaySettingsController QuickPlaySettingsController
	{
		get
		{
			if (this._QuickPlaySettingsController == null)
			{
				this._QuickPlaySettingsController = new QuickPlaySettingsController();
				this._QuickPlaySettingsController.Container = Container;
			}
			return this._QuickPlaySettingsController;
		}
		set
		{
			this._QuickPlaySettingsController = value;
		}
	}
					
	/// <summary>
	/// Independent of CandidatesManagerController at the top: reading one never creates the other,
	/// and each is registered under its own type.
	/// </summary>
	[Inject()]
	public virtual CandidateController CandidateController
	{
		get
		{
			if (this._CandidateController == null)
			{
				this._CandidateController = new CandidateController();
				this._CandidateController.Container = Container;
			}
			return this._CandidateController;
		}
		set
		{
			this._CandidateController = value;
		}
	}
					
	/// <summary>
	/// Same lazy creation; the DistrictController receives this manager's Container at the moment
	/// it is first constructed.
	/// </summary>
	[Inject()]
	public virtual DistrictController DistrictController
	{
		get
		{
			if (this._DistrictController == null)
			{
				this._DistrictController = new DistrictController();
				this._DistrictController.Container = Container;
			}
			return this._DistrictController;
		}
		set
		{
			this._DistrictController = value;
		}
	}
					
	/// <summary>
	/// Separate from the staff selection and staff action controllers, each of which has its own
	/// field, property and registration.
	/// </summary>
	[Inject()]
	public virtual StaffController StaffController
	{
		get
		{
			if (this._StaffController == null)
			{
				this._StaffController = new StaffController();
				this._StaffController.Container = Container;
			}
			return this._StaffController;
		}
		set
		{
			this._StaffController = value;
		}
	}
					
	/// <summary>
	/// Setup normally triggers creation, but any earlier read, for example from a derived class,
	/// builds the controller first with the Container current at that time.
	/// </summary>
	[Inject()]
	public virtual IssueController IssueController
	{
		get
		{
			if (this._IssueController == null)
			{
				this._IssueController = new IssueController();
				this._IssueController.Container = Container;
			}
			return this._IssueController;
		}
		set
		{
			this._IssueController = value;
		}
	}
					
	/// <summary>
	/// Returns the cached ConcernController. Assigning a different instance changes what later
	/// reads, and any later Setup call, receive.
	/// </summary>
	[Inject()]
	public virtual ConcernController ConcernController
	{
		get
		{
			if (this._ConcernController == null)
			{
				this._ConcernController = new ConcernController();
				this._ConcernController.Container = Container;
			}
			return this._ConcernController;
		}
		set
		{
			this._ConcernController = value;
		}
	}
					
	/// <summary>
	/// Independent of the two reputation decay controllers above; each is built and registered
	/// separately.
	/// </summary>
	[Inject()]
	public virtual ReputationController ReputationController
	{
		get
		{
			if (this._ReputationController == null)
			{
				this._ReputationController = new ReputationController();
				this._ReputationController.Container = Container;
			}
			return this._ReputationController;
		}
		set
		{
			this._ReputationController = value;
		}
	}
					
	/// <summary>
	/// Same shape: check for null, construct, copy Container, return. The setter writes the field
	/// and does nothing else.
	/// </summary>
	[Inject()]
	public virtual LastDayActionController LastDayActionController
	{
		get
		{
			if (this._LastDayActionController == null)
			{
				this._LastDayActionController = new LastDayActionController();
				this._LastDayActionController.Container = Container;
			}
			return this._LastDayActionController;
		}
		set
		{
			this._LastDayActionController = value;
		}
	}
					
	/// <summary>
	/// The base getter always builds its own PatronController. Only an override or the setter can
	/// make this property return an object created elsewhere.
	/// </summary>
	[Inject()]
	public virtual PatronController PatronController
	{
		get
		{
			if (this._PatronController == null)
			{
				this._PatronController = new PatronController();
				this._PatronController.Container = Container;
			}
			return this._PatronController;
		}
		set
		{
			this._PatronController = value;
		}
	}
					
	/// <summary>
	/// Once the field is set, a second Setup call would pass the same cached RelationshipController
	/// to RegisterController again.
	/// </summary>
	[Inject()]
	public virtual RelationshipController RelationshipController
	{
		get
		{
			if (this._RelationshipController == null)
			{
				this._RelationshipController = new RelationshipController();
				this._RelationshipController.Container = Container;
			}
			return this._RelationshipController;
		}
		set
		{
			this._RelationshipController = value;
		}
	}
					
	/// <summary>
	/// Separate from the scandal notification controllers; this getter builds only a
	/// ScandalController and leaves their fields untouched.
	/// </summary>
	[Inject()]
	public virtual ScandalController ScandalController
	{
		get
		{
			if (this._ScandalController == null)
			{
				this._ScandalController = new ScandalController();
				this._ScandalController.Container = Container;
			}
			return this._ScandalController;
		}
		set
		{
			this._ScandalController = value;
		}
	}
					
	/// <summary>
	/// Created once and then reused; apart from a setter call, nothing in this class replaces or
	/// clears the PenaltyController.
	/// </summary>
	[Inject()]
	public virtual PenaltyController PenaltyController
	{
		get
		{
			if (this._PenaltyController == null)
			{
				this._PenaltyController = new PenaltyController();
				this._PenaltyController.Container = Container;
			}
			return this._PenaltyController;
		}
		set
		{
			this._PenaltyController = value;
		}
	}
					
	/// <summary>
	/// An override must return a CandidateBonusController or a subclass of it, which Setup then
	/// registers under the CandidateBonusController type.
	/// </summary>
	[Inject()]
	public virtual CandidateBonusController CandidateBonusController
	{
		get
		{
			if (this._CandidateBonusController == null)
			{
				this._CandidateBonusController = new CandidateBonusController();
				this._CandidateBonusController.Container = Container;
			}
			return this._CandidateBonusController;
		}
		set
		{
			this._CandidateBonusController = value;
		}
	}
					
	/// <summary>
	/// The getter sets the ParameterController's Container only on creation; any later change to
	/// that Container is up to whoever holds the controller.
	/// </summary>
	[Inject()]
	public virtual ParameterController ParameterController
	{
		get
		{
			if (this._ParameterController == null)
			{
				this._ParameterController = new ParameterController();
				this._ParameterController.Container = Container;
			}
			return this._ParameterController;
		}
		set
		{
			this._ParameterController = value;
		}
	}
					
	/// <summary>
	/// Separate from RaiseFundsController and FundsDepletedNotificationController; each is created
	/// by its own getter and registered under its own type.
	/// </summary>
	[Inject()]
	public virtual FundsController FundsController
	{
		get
		{
			if (this._FundsController == null)
			{
				this._FundsController = new FundsController();
				this._FundsController.Container = Container;
			}
			return this._FundsController;
		}
		set
		{
			this._FundsController = value;
		}
	}
					
	/// <summary>
	/// Built lazily like the others. If nothing reads it before Setup, the VisitController comes
	/// into existence at Setup's registration call.
	/// </summary>
	[Inject()]
	public virtual VisitController VisitController
	{
		get
		{
			if (this._VisitController == null)
			{
				this._VisitController = new VisitController();
				this._VisitController.Container = Container;
			}
			return this._VisitController;
		}
		set
		{
			this._VisitController = value;
		}
	}
					
	/// <summary>
	/// Same lazy getter: the first read pays the construction cost, and later reads only return the
	/// field.
	/// </summary>
	[Inject()]
	public virtual ActionCountController ActionCountController
	{
		get
		{
			if (this._ActionCountController == null)
			{
				this._ActionCountController = new ActionCountController();
				this._ActionCountController.Container = Container;
			}
			return this._ActionCountController;
		}
		set
		{
			this._ActionCountController = value;
		}
	}
					
	/// <summary>
	/// Separate from CampaignManagerController near the top; reading either property builds only
	/// its own controller.
	/// </summary>
	[Inject()]
	public virtual CampaignController CampaignController
	{
		get
		{
			if (this._CampaignController == null)
			{
				this._CampaignController = new CampaignController();
				this._CampaignController.Container = Container;
			}
			return this._CampaignController;
		}
		set
		{
			this._CampaignController = value;
		}
	}
					
	/// <summary>
	/// To have a particular SortieController registered, assign it before Setup, because Setup
	/// reads through the getter.
	/// </summary>
	[Inject()]
	public virtual SortieController SortieController
	{
		get
		{
			if (this._SortieController == null)
			{
				this._SortieController = new SortieController();
				this._SortieController.Container = Container;
			}
			return this._SortieController;
		}
		set
		{
			this._SortieController = value;
		}
	}
					
	/// <summary>
	/// The BribeController sees the manager's Container from construction on; this getter never
	/// refreshes it later.
	/// </summary>
	[Inject()]
	public virtual BribeController BribeController
	{
		get
		{
			if (this._BribeController == null)
			{
				this._BribeController = new BribeController();
				this._BribeController.Container = Container;
			}
			return this._BribeController;
		}
		set
		{
			this._BribeController = value;
		}
	}
					
	/// <summary>
	/// Virtual, so a derived manager may replace the default BlockadeController; the base version
	/// creates one with the parameterless constructor.
	/// </summary>
	[Inject()]
	public virtual BlockadeController BlockadeController
	{
		get
		{
			if (this._BlockadeController == null)
			{
				this._BlockadeController = new BlockadeController();
				this._BlockadeController.Container = Container;
			}
			return this._BlockadeController;
		}
		set
		{
			this._BlockadeController = value;
		}
	}
					
	/// <summary>
	/// One instance per manager unless replaced through the setter. Setup registers it after
	/// BlockadeController and before GiftController.
	/// </summary>
	[Inject()]
	public virtual StaffActionController StaffActionController
	{
		get
		{
			if (this._StaffActionController == null)
			{
				this._StaffActionController = new StaffActionController();
				this._StaffActionController.Container = Container;
			}
			return this._StaffActionController;
		}
		set
		{
			this._StaffActionController = value;
		}
	}
					
	/// <summary>
	/// A GiftController assigned through the setter without a Container stays without one, because
	/// only the getter copies Container.
	/// </summary>
	[Inject()]
	public virtual GiftController GiftController
	{
		get
		{
			if (this._GiftController == null)
			{
				this._GiftController = new GiftController();
				this._GiftController.Container = Container;
			}
			return this._GiftController;
		}
		set
		{
			this._GiftController = value;
		}
	}
					
	/// <summary>
	/// Built on first read. Later reads return the same MoveController even if this manager's
	/// Container has changed in the meantime.
	/// </summary>
	[Inject()]
	public virtual MoveController MoveController
	{
		get
		{
			if (this._MoveController == null)
			{
				this._MoveController = new MoveController();
				this._MoveController.Container = Container;
			}
			return this._MoveController;
		}
		set
		{
			this._MoveController = value;
		}
	}
					
	/// <summary>
	/// Setup registers it under the UseCommandPointsController type, whichever subclass instance
	/// the property returns.
	/// </summary>
	[Inject()]
	public virtual UseCommandPointsController UseCommandPointsController
	{
		get
		{
			if (this._UseCommandPointsController == null)
			{
				this._UseCommandPointsController = new UseCommandPointsController();
				this._UseCommandPointsController.Container = Container;
			}
			return this._UseCommandPointsController;
		}
		set
		{
			this._UseCommandPointsController = value;
		}
	}
					
	/// <summary>
	/// Created separately from FundsController; neither getter depends on the other having run.
	/// </summary>
	[Inject()]
	public virtual RaiseFundsController RaiseFundsController
	{
		get
		{
			if (this._RaiseFundsController == null)
			{
				this._RaiseFundsController = new RaiseFundsController();
				this._RaiseFundsController.Container = Container;
			}
			return this._RaiseFundsController;
		}
		set
		{
			this._RaiseFundsController = value;
		}
	}
					
	/// <summary>
	/// Same lazy getter and plain setter; only these two accessors write the backing field.
	/// </summary>
	[Inject()]
	public virtual FabricateController FabricateController
	{
		get
		{
			if (this._FabricateController == null)
			{
				this._FabricateController = new FabricateController();
				this._FabricateController.Container = Container;
			}
			return this._FabricateController;
		}
		set
		{
			this._FabricateController = value;
		}
	}
					
	/// <summary>
	/// Cached after the first read. In this class, assigning null through the setter is the only
	/// way to make the getter build a new one.
	/// </summary>
	[Inject()]
	public virtual TerrorizeController TerrorizeController
	{
		get
		{
			if (this._TerrorizeController == null)
			{
				this._TerrorizeController = new TerrorizeController();
				this._TerrorizeController.Container = Container;
			}
			return this._TerrorizeController;
		}
		set
		{
			this._TerrorizeController = value;
		}
	}
					
	/// <summary>
	/// Registered in Setup between TerrorizeController and ExpelController, matching declaration
	/// order.
	/// </summary>
	[Inject()]
	public virtual SettleController SettleController
	{
		get
		{
			if (this._SettleController == null)
			{
				this._SettleController = new SettleController();
				this._SettleController.Container = Container;
			}
			return this._SettleController;
		}
		set
		{
			this._SettleController = value;
		}
	}
					
	/// <summary>
	/// An override that does not call base leaves this field untouched, so it stays null unless the
	/// setter assigns it.
	/// </summary>
	[Inject()]
	public virtual ExpelController ExpelController
	{
		get
		{
			if (this._ExpelController == null)
			{
				this._ExpelController = new ExpelController();
				this._ExpelController.Container = Container;
			}
			return this._ExpelController;
		}
		set
		{
			this._ExpelController = value;
		}
	}
					
	/// <summary>
	/// The new InvestigateController already holds the manager's Container before any caller
	/// receives it.
	/// </summary>
	[Inject()]
	public virtual InvestigateController InvestigateController
	{
		get
		{
			if (this._InvestigateController == null)
			{
				this._InvestigateController = new InvestigateController();
				this._InvestigateController.Container = Container;
			}
			return this._InvestigateController;
		}
		set
		{
			this._InvestigateController = value;
		}
	}
					
	/// <summary>
	/// Same lazy pattern as every other controller property; all readers share the one
	/// DonController instance.
	/// </summary>
	[Inject()]
	public virtual DonController DonController
	{
		get
		{
			if (this._DonController == null)
			{
				this._DonController = new DonController();
				this._DonController.Container = Container;
			}
			return this._DonController;
		}
		set
		{
			this._DonController = value;
		}
	}
					
	/// <summary>
	/// Separate from WeekendReportController; each has its own lazily built instance and its own
	/// registration.
	/// </summary>
	[Inject()]
	public virtual ReportController ReportController
	{
		get
		{
			if (this._ReportController == null)
			{
				this._ReportController = new ReportController();
				this._ReportController.Container = Container;
			}
			return this._ReportController;
		}
		set
		{
			this._ReportController = value;
		}
	}
					
	/// <summary>
	/// Setup's read builds the PowerInterruptionController unless an earlier read or a setter call
	/// has already filled the field.
	/// </summary>
	[Inject()]
	public virtual PowerInterruptionController PowerInterruptionController
	{
		get
		{
			if (this._PowerInterruptionController == null)
			{
				this._PowerInterruptionController = new PowerInterruptionController();
				this._PowerInterruptionController.Container = Container;
			}
			return this._PowerInterruptionController;
		}
		set
		{
			this._PowerInterruptionController = value;
		}
	}
					
	/// <summary>
	/// Replacing this controller after Setup affects only later reads of this property.
	/// </summary>
	[Inject()]
	public virtual DistractVotersController DistractVotersController
	{
		get
		{
			if (this._DistractVotersController == null)
			{
				this._DistractVotersController = new DistractVotersController();
				this._DistractVotersController.Container = Container;
			}
			return this._DistractVotersController;
		}
		set
		{
			this._DistractVotersController = value;
		}
	}
					
	/// <summary>
	/// Constructed with no arguments and given Container; the getter sets nothing else on it.
	/// </summary>
	[Inject()]
	public virtual PeoplePowerController PeoplePowerController
	{
		get
		{
			if (this._PeoplePowerController == null)
			{
				this._PeoplePowerController = new PeoplePowerController();
				this._PeoplePowerController.Container = Container;
			}
			return this._PeoplePowerController;
		}
		set
		{
			this._PeoplePowerController = value;
		}
	}
					
	/// <summary>
	/// Virtual, so a derived class can supply its own InspireController before it is registered.
	/// </summary>
	[Inject()]
	public virtual InspireController InspireController
	{
		get
		{
			if (this._InspireController == null)
			{
				this._InspireController = new InspireController();
				this._InspireController.Container = Container;
			}
			return this._InspireController;
		}
		set
		{
			this._InspireController = value;
		}
	}
					
	/// <summary>
	/// Built on first read and cached like the others; this class sets nothing on it beyond
	/// Container.
	/// </summary>
	[Inject()]
	public virtual HopController HopController
	{
		get
		{
			if (this._HopController == null)
			{
				this._HopController = new HopController();
				this._HopController.Container = Container;
			}
			return this._HopController;
		}
		set
		{
			this._HopController = value;
		}
	}
					
	/// <summary>
	/// First of the event controllers. Each one, EventEntryController included, is created by its
	/// own getter and does not depend on the others being created first.
	/// </summary>
	[Inject()]
	public virtual EventEntryController EventEntryController
	{
		get
		{
			if (this._EventEntryController == null)
			{
				this._EventEntryController = new EventEntryController();
				this._EventEntryController.Container = Container;
			}
			return this._EventEntryController;
		}
		set
		{
			this._EventEntryController = value;
		}
	}
					
	/// <summary>
	/// Reading EventChoiceController does not build EventEntryController or EventsSystemController.
	/// </summary>
	[Inject()]
	public virtual EventChoiceController EventChoiceController
	{
		get
		{
			if (this._EventChoiceController == null)
			{
				this._EventChoiceController = new EventChoiceController();
				this._EventChoiceController.Container = Container;
			}
			return this._EventChoiceController;
		}
		set
		{
			this._EventChoiceController = value;
		}
	}
					
	/// <summary>
	/// Registered after EventChoiceController and before EventInstanceController, but the getter
	/// itself does not rely on that order.
	/// </summary>
	[Inject()]
	public virtual EventsSystemController EventsSystemController
	{
		get
		{
			if (this._EventsSystemController == null)
			{
				this._EventsSystemController = new EventsSystemController();
				this._EventsSystemController.Container = Container;
			}
			return this._EventsSystemController;
		}
		set
		{
			this._EventsSystemController = value;
		}
	}
					
	/// <summary>
	/// One EventInstanceController per manager until the setter replaces it.
	/// </summary>
	[Inject()]
	public virtual EventInstanceController EventInstanceController
	{
		get
		{
			if (this._EventInstanceController == null)
			{
				this._EventInstanceController = new EventInstanceController();
				this._EventInstanceController.Container = Container;
			}
			return this._EventInstanceController;
		}
		set
		{
			this._EventInstanceController = value;
		}
	}
					
	/// <summary>
	/// The Container copied in is whatever this manager holds at the first read.
	/// </summary>
	[Inject()]
	public virtual EventCandidateInfoController EventCandidateInfoController
	{
		get
		{
			if (this._EventCandidateInfoController == null)
			{
				this._EventCandidateInfoController = new EventCandidateInfoController();
				this._EventCandidateInfoController.Container = Container;
			}
			return this._EventCandidateInfoController;
		}
		set
		{
			this._EventCandidateInfoController = value;
		}
	}
					
	/// <summary>
	/// Separate from CandidateController; each is created and registered independently.
	/// </summary>
	[Inject()]
	public virtual CandidateProcessedEventController CandidateProcessedEventController
	{
		get
		{
			if (this._CandidateProcessedEventController == null)
			{
				this._CandidateProcessedEventController = new CandidateProcessedEventController();
				this._CandidateProcessedEventController.Container = Container;
			}
			return this._CandidateProcessedEventController;
		}
		set
		{
			this._CandidateProcessedEventController = value;
		}
	}
					
	/// <summary>
	/// Same lazy getter and setter; TutorialSetController and TutorialManagerController are
	/// separate instances.
	/// </summary>
	[Inject()]
	public virtual TutorialSetController TutorialSetController
	{
		get
		{
			if (this._TutorialSetController == null)
			{
				this._TutorialSetController = new TutorialSetController();
				this._TutorialSetController.Container = Container;
			}
			return this._TutorialSetController;
		}
		set
		{
			this._TutorialSetController = value;
		}
	}
					
	/// <summary>
	/// Last controller property; Setup registers it last, just before InjectAll.
	/// </summary>
	[Inject()]
	public virtual TutorialManagerController TutorialManagerController
	{
		get
		{
			if (this._TutorialManagerController == null)
			{
				this._TutorialManagerController = new TutorialManagerController();
				this._TutorialManagerController.Container = Container;
			}
			return this._TutorialManagerController;
		}
		set
		{
			this._TutorialManagerController = value;
		}
	}
					
	/// <summary>
	/// Builds the full controller set and hands it to the container. Every registration reads
	/// through a property, so a controller not created earlier is created here, and InjectAll is
	/// called only after all 85 are registered.
	/// </summary>
	public override void Setup()
	{
		// Runs before any property is read in this method, so whatever the base class sets up is
		// in place when the getters copy Container into new controllers.
		base.Setup();
		// Each call passes the property's current value. The type argument is the declared
		// property type, so an override that returns a subclass is still registered under the base
		// type.
		Container.RegisterController<CandidatesManagerController>(CandidatesManagerController);
		Container.RegisterController<StaffSelectionManagerController>(StaffSelectionManagerController);
		Container.RegisterController<DistrictSelectionManagerController>(DistrictSelectionManagerController);
		Container.RegisterController<CampaignManagerController>(CampaignManagerController);
		Container.RegisterController<LastDaySettingsController>(LastDaySettingsController);
		Container.RegisterController<ActionNotificationController>(ActionNotificationController);
		Container.RegisterController<NotificationCenterController>(NotificationCenterController);
		Container.RegisterController<ModelCenterController>(ModelCenterController);
		Container.RegisterController<RandomizeSetupController>(RandomizeSetupController);
		Container.RegisterController<DistrictsManagerController>(DistrictsManagerController);
		Container.RegisterController<StaffSelectionController>(StaffSelectionController);
		Container.RegisterController<ReputationDecayManagerController>(ReputationDecayManagerController);
		Container.RegisterController<ReputationDecayController>(ReputationDecayController);
		Container.RegisterController<WeekendReportController>(WeekendReportController);
		Container.RegisterController<VoteTallyController>(VoteTallyController);
		// The registration order matches the declaration order. Reordering these calls changes
		// when each controller is first built, for any controller not already built.
		Container.RegisterController<GameTrackerController>(GameTrackerController);
		Container.RegisterController<GameEventController>(GameEventController);
		Container.RegisterController<PropertyController>(PropertyController);
		Container.RegisterController<ScandalNotificationController>(ScandalNotificationController);
		Container.RegisterController<ScandalRelationshipNotificationController>(ScandalRelationshipNotificationController);
		Container.RegisterController<DistrictAcquisitionNotificationController>(DistrictAcquisitionNotificationController);
		Container.RegisterController<StaffActionsManagerController>(StaffActionsManagerController);
		Container.RegisterController<PersistenceManagerController>(PersistenceManagerController);
		Container.RegisterController<FundsDepletedNotificationController>(FundsDepletedNotificationController);
		Container.RegisterController<LeadingNotificationController>(LeadingNotificationController);
		Container.RegisterController<PopularNotificationController>(PopularNotificationController);
		Container.RegisterController<PopularRelationshipNotificationController>(PopularRelationshipNotificationController);
		Container.RegisterController<InfluentialNotificationController>(InfluentialNotificationController);
		Container.RegisterController<InfluentialRelationshipNotificationController>(InfluentialRelationshipNotificationController);
		Container.RegisterController<CapturedNotificationController>(CapturedNotificationController);
		Container.RegisterController<CapturedRelationshipNotificationController>(CapturedRelationshipNotificationController);
		Container.RegisterController<LostSupportNotificationController>(LostSupportNotificationController);
		Container.RegisterController<LostSupportRelationshipNotificationController>(LostSupportRelationshipNotificationController);
		Container.RegisterController<AchievementNotificationController>(AchievementNotificationController);
		Container.RegisterController<EnemyActionNotificationController>(EnemyActionNotificationController);
		Container.RegisterController<AchievementCenterController>(AchievementCenterController);
		Container.RegisterController<AchievementController>(AchievementController);
		Container.RegisterController<ActionEntryController>(ActionEntryController);
		Container.RegisterController<OpponentEventNotificationController>(OpponentEventNotificationController);
		Container.RegisterController<QuickPlaySettingsController>(QuickPlaySettingsController);
		// A controller already set through the setter is registered as it is; this method does not
		// copy Container into it.
		Container.RegisterController<CandidateController>(CandidateController);
		Container.RegisterController<DistrictController>(DistrictController);
		Container.RegisterController<StaffController>(StaffController);
		Container.RegisterController<IssueController>(IssueController);
		Container.RegisterController<ConcernController>(ConcernController);
		Container.RegisterController<ReputationController>(ReputationController);
		Container.RegisterController<LastDayActionController>(LastDayActionController);
		Container.RegisterController<PatronController>(PatronController);
		Container.RegisterController<RelationshipController>(RelationshipController);
		Container.RegisterController<ScandalController>(ScandalController);
		Container.RegisterController<PenaltyController>(PenaltyController);
		Container.RegisterController<CandidateBonusController>(CandidateBonusController);
		Container.RegisterController<ParameterController>(ParameterController);
		Container.RegisterController<FundsController>(FundsController);
		Container.RegisterController<VisitController>(VisitController);
		Container.RegisterController<ActionCountController>(ActionCountController);
		Container.RegisterController<CampaignController>(CampaignController);
		Container.RegisterController<SortieController>(SortieController);
		Container.RegisterController<BribeController>(BribeController);
		Container.RegisterController<BlockadeController>(BlockadeController);
		Container.RegisterController<StaffActionController>(StaffActionController);
		Container.RegisterController<GiftController>(GiftController);
		Container.RegisterController<MoveController>(MoveController);
		Container.RegisterController<UseCommandPointsController>(UseCommandPointsController);
		Container.RegisterController<RaiseFundsController>(RaiseFundsController);
		Container.RegisterController<FabricateController>(FabricateController);
		Container.RegisterController<TerrorizeController>(TerrorizeController);
		Container.RegisterController<SettleController>(SettleController);
		Container.RegisterController<ExpelController>(ExpelController);
		Container.RegisterController<InvestigateController>(InvestigateController);
		Container.RegisterController<DonController>(DonController);
		Container.RegisterController<ReportController>(ReportController);
		Container.RegisterController<PowerInterruptionController>(PowerInterruptionController);
		Container.RegisterController<DistractVotersController>(DistractVotersController);
		Container.RegisterController<PeoplePowerController>(PeoplePowerController);
		Container.RegisterController<InspireController>(InspireController);
		Container.RegisterController<HopController>(HopController);
		Container.RegisterController<EventEntryController>(EventEntryController);
		Container.RegisterController<EventChoiceController>(EventChoiceController);
		Container.RegisterController<EventsSystemController>(EventsSystemController);
		Container.RegisterController<EventInstanceController>(EventInstanceController);
		Container.RegisterController<EventCandidateInfoController>(EventCandidateInfoController);
		Container.RegisterController<CandidateProcessedEventController>(CandidateProcessedEventController);
		Container.RegisterController<TutorialSetController>(TutorialSetController);
		// Last registration. After it, all 85 backing fields are non-null, unless an override
		// skips its base getter.
		Container.RegisterController<TutorialManagerController>(TutorialManagerController);
		// Called once, after the final registration, so it runs with every controller already
		// registered.
		Container.InjectAll();
	}
	
	/// <summary>
	/// Adds nothing to the base initialization; a derived manager can override it again and call
	/// this method to keep the base behaviour.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
	}
}
