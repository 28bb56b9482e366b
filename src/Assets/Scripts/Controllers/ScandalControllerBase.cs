/// <summary>
/// Creates scandal view models and forwards Initialize to the abstract InitializeScandal. It
/// declares empty commit, commit-with-chance, process-unchecked and reset commands, with the
/// district controller injected.
/// </summary>
public abstract class ScandalControllerBase : Controller 
{
	public abstract void InitializeScandal(ScandalViewModel scandal);

	public override ViewModel CreateEmpty() 
	{
		return new ScandalViewModel(this, true);
	}
	
	public virtual ScandalViewModel CreateScandal() 
	{
		return (ScandalViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeScandal((ScandalViewModel) viewModel);
	}

	/// <summary>
	/// Both commit commands take only the scandal view model, so any chance used by
	/// CommitScandalWithChance is not passed in as an argument.
	/// </summary>
	public virtual void CommitScandalWithChance(ScandalViewModel scandal) {}
	public virtual void CommitScandal(ScandalViewModel scandal) {}
	public virtual void ProcessUnchecked(ScandalViewModel scandal) {}
	public virtual void Reset(ScandalViewModel scandal) {}

	[Inject] public DistrictController DistrictController { get; set; }
}
