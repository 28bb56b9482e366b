/// <summary>
/// Creates campaign-manager view models, routes Initialize to the abstract
/// InitializeCampaignManager, and declares the end-day, last-day, reset, tutorial-mode and
/// campaign-length commands as empty virtuals for a subclass to fill in.
/// </summary>
public abstract class CampaignManagerControllerBase : Controller 
{
	public abstract void InitializeCampaignManager(CampaignManagerViewModel campaignManager);

	public override ViewModel CreateEmpty() 
	{
		return new CampaignManagerViewModel(this, true);
	}
	
	public virtual CampaignManagerViewModel CreateCampaignManager() 
	{
		return (CampaignManagerViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		// The explicit cast throws InvalidCastException for any other ViewModel type, while null
		// passes through the cast unchanged to InitializeCampaignManager.
		this.InitializeCampaignManager((CampaignManagerViewModel) viewModel);
	}

	public virtual void EndDay(CampaignManagerViewModel campaignManager) {}
	public virtual void GoToLastDay(CampaignManagerViewModel campaignManager) {}
	public virtual void Reset(CampaignManagerViewModel campaignManager) {}
	public virtual void SetTutorialMode(CampaignManagerViewModel campaignManager, bool arg) {}
	public virtual void SetCampaignDays(CampaignManagerViewModel campaignManager, int arg) {}

	[Inject] public CandidatesManagerController CandidatesManagerController { get; set; }
	[Inject] public CandidateController CandidateController { get; set; }
}
