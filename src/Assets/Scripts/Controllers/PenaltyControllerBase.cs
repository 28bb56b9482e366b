/// <summary>
/// Creates penalty view models and forwards Initialize to the abstract InitializePenalty. It
/// declares a single empty Dismiss command and injects the district controller for a subclass.
/// </summary>
public abstract class PenaltyControllerBase : Controller 
{
	public abstract void InitializePenalty(PenaltyViewModel penalty);

	public override ViewModel CreateEmpty() 
	{
		return new PenaltyViewModel(this, true);
	}
	
	public virtual PenaltyViewModel CreatePenalty() 
	{
		return (PenaltyViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializePenalty((PenaltyViewModel) viewModel);
	}

	public virtual void Dismiss(PenaltyViewModel penalty) {}

	[Inject] public DistrictController DistrictController { get; set; }
}
