/// <summary>
/// Creates model-center view models and forwards Initialize to the abstract InitializeModelCenter.
/// It declares the game-setup commands as empty virtuals: district set, starting districts, issues,
/// staff, opponent and bonuses, reputation, scandal and fund preparation, difficulty, setup mode,
/// finalize and reset. It injects twelve controllers, several of which inject ModelCenterController
/// back, so an override can drive them.
/// </summary>
public abstract class ModelCenterControllerBase : Controller 
{
	public abstract void InitializeModelCenter(ModelCenterViewModel modelCenter);

	public override ViewModel CreateEmpty() 
	{
		return new ModelCenterViewModel(this, true);
	}
	
	public virtual ModelCenterViewModel CreateModelCenter() 
	{
		return (ModelCenterViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeModelCenter((ModelCenterViewModel) viewModel);
	}

	/// <summary>
	/// The district set, starting districts, opponent type and difficulty arrive as plain strings,
	/// and no validation of those values happens in this class.
	/// </summary>
	public virtual void SetSelectedDistrictSet(ModelCenterViewModel modelCenter, string arg) {}
	public virtual void SetCandidate1StartingDistrict(ModelCenterViewModel modelCenter, string arg) {}
	public virtual void AddCandidate1Issue(ModelCenterViewModel modelCenter, IssueViewModel arg) {}
	/// <summary>
	/// Both issue-change commands take a ChangeIssueData argument, while the matching add commands
	/// take a single IssueViewModel.
	/// </summary>
	public virtual void ChangeCandidate1Issue(ModelCenterViewModel modelCenter, ChangeIssueData arg) {}
	/// <summary>
	/// Only SetupCandidateStaff and the string and issue setters take an argument besides the view
	/// model; the other setup steps take only the model center.
	/// </summary>
	public virtual void SetupCandidateStaff(ModelCenterViewModel modelCenter, CandidateViewModel arg) {}
	public virtual void SetupOpponent(ModelCenterViewModel modelCenter) {}
	public virtual void SetupOpponentBonuses(ModelCenterViewModel modelCenter) {}
	public virtual void SetupCandidatesStartingDistrict(ModelCenterViewModel modelCenter) {}
	public virtual void MoveAllStaffToStartingDistrict(ModelCenterViewModel modelCenter) {}
	public virtual void PrepareDistrictsReputation(ModelCenterViewModel modelCenter) {}
	public virtual void PrepareDistrictsScandal(ModelCenterViewModel modelCenter) {}
	public virtual void ResolveStartingBonuses(ModelCenterViewModel modelCenter) {}
	public virtual void PrepareDistrictFunds(ModelCenterViewModel modelCenter) {}
	public virtual void Reset(ModelCenterViewModel modelCenter) {}
	public virtual void SetupRandomStaff(ModelCenterViewModel modelCenter) {}
	public virtual void SetOpponentType(ModelCenterViewModel modelCenter, string arg) {}
	public virtual void SetDifficulty(ModelCenterViewModel modelCenter, string arg) {}
	public virtual void RandomizeCandidate1Bonuses(ModelCenterViewModel modelCenter) {}
	public virtual void FinalizeSetup(ModelCenterViewModel modelCenter) {}
	public virtual void SetCandidateForSetupStartingDistrict(ModelCenterViewModel modelCenter, string arg) {}
	public virtual void AddCandidateForSetupIssue(ModelCenterViewModel modelCenter, IssueViewModel arg) {}
	public virtual void ChangeCandidateForSetupIssue(ModelCenterViewModel modelCenter, ChangeIssueData arg) {}
	/// <summary>
	/// The setup mode comes as a SetupMode value; the base version ignores it, like every other
	/// command here.
	/// </summary>
	public virtual void SetSetupMode(ModelCenterViewModel modelCenter, SetupMode arg) {}

	/// <summary>
	/// NotificationCenterController, EventsSystemController and DistrictSelectionManagerController
	/// each inject ModelCenterController too, so these references run both ways.
	/// </summary>
	[Inject] public DistrictSelectionManagerController DistrictSelectionManagerController { get; set; }
	[Inject] public NotificationCenterController NotificationCenterController { get; set; }
	[Inject] public EventsSystemController EventsSystemController { get; set; }
	[Inject] public RandomizeSetupController RandomizeSetupController { get; set; }
	[Inject] public ReputationDecayManagerController ReputationDecayManagerController { get; set; }
	[Inject] public WeekendReportController WeekendReportController { get; set; }
	[Inject] public GameTrackerController GameTrackerController { get; set; }
	[Inject] public PersistenceManagerController PersistenceManagerController { get; set; }
	[Inject] public CandidatesManagerController CandidatesManagerController { get; set; }
	[Inject] public DistrictsManagerController DistrictsManagerController { get; set; }
	[Inject] public IssueController IssueController { get; set; }
	[Inject] public CandidateController CandidateController { get; set; }
}
