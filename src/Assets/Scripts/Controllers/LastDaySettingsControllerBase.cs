/// <summary>
/// Creates last-day-settings view models and forwards Initialize to the abstract
/// InitializeLastDaySettings, with candidate and district controllers injected.
/// </summary>
public abstract class LastDaySettingsControllerBase : Controller 
{
	public abstract void InitializeLastDaySettings(LastDaySettingsViewModel lastDaySettings);

	public override ViewModel CreateEmpty() 
	{
		return new LastDaySettingsViewModel(this, true);
	}
	
	public virtual LastDaySettingsViewModel CreateLastDaySettings() 
	{
		return (LastDaySettingsViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeLastDaySettings((LastDaySettingsViewModel) viewModel);
	}

	/// <summary>
	/// StartElection and TallyVotes are separate empty virtuals, and nothing in this class calls
	/// either one or sets their order.
	/// </summary>
	public virtual void StartElection(LastDaySettingsViewModel lastDaySettings) {}
	public virtual void TallyVotes(LastDaySettingsViewModel lastDaySettings) {}

	[Inject] public CandidateController CandidateController { get; set; }
	[Inject] public DistrictController DistrictController { get; set; }
}
