/// <summary>
/// Creates reputation view models, forwards Initialize to the abstract InitializeReputation, and
/// declares empty increase and decrease commands in normal and Silently forms, plus
/// CheckForNotifications. The district controller is injected.
/// </summary>
public abstract class ReputationControllerBase : Controller 
{
	public abstract void InitializeReputation(ReputationViewModel reputation);

	public override ViewModel CreateEmpty() 
	{
		return new ReputationViewModel(this, true);
	}
	
	public virtual ReputationViewModel CreateReputation() 
	{
		return (ReputationViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeReputation((ReputationViewModel) viewModel);
	}

	/// <summary>
	/// Amounts arrive as plain ints with no sign or range check in this class, so a negative amount
	/// passes unchanged to any override.
	/// </summary>
	public virtual void Increase(ReputationViewModel reputation, int arg) {}
	public virtual void Decrease(ReputationViewModel reputation, int arg) {}
	public virtual void IncreaseSilently(ReputationViewModel reputation, int arg) {}
	public virtual void DecreaseSilently(ReputationViewModel reputation, int arg) {}
	public virtual void CheckForNotifications(ReputationViewModel reputation) {}

	[Inject] public DistrictController DistrictController { get; set; }
}
