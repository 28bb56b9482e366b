/// <summary>
/// Creates use-command-points view models and forwards Initialize to the abstract
/// InitializeUseCommandPoints. It declares empty SetStaff and DoUseCommandPoints commands, with the
/// staff controller injected.
/// </summary>
public abstract class UseCommandPointsControllerBase : Controller 
{
	public abstract void InitializeUseCommandPoints(UseCommandPointsViewModel useCommandPoints);

	public override ViewModel CreateEmpty() 
	{
		return new UseCommandPointsViewModel(this, true);
	}
	
	public virtual UseCommandPointsViewModel CreateUseCommandPoints() 
	{
		return (UseCommandPointsViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeUseCommandPoints((UseCommandPointsViewModel) viewModel);
	}

	/// <summary>
	/// The class derives from Controller rather than StaffActionController, so it declares its own
	/// SetStaff and has no SetDistrict.
	/// </summary>
	public virtual void SetStaff(UseCommandPointsViewModel useCommandPoints, StaffViewModel arg) {}
	public virtual void DoUseCommandPoints(UseCommandPointsViewModel useCommandPoints) {}

	[Inject] public StaffController StaffController { get; set; }
}
