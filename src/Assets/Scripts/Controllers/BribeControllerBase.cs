/// <summary>
/// Creates and initializes bribe view models and declares the staff, district, budget, execute and
/// clear commands as empty virtuals. A subclass supplies InitializeBribe and the command bodies,
/// with the staff-actions manager, staff and district controllers injected for its use.
/// </summary>
public abstract class BribeControllerBase : Controller 
{
	public abstract void InitializeBribe(BribeViewModel bribe);

	public override ViewModel CreateEmpty() 
	{
		return new BribeViewModel(this, true);
	}
	
	public virtual BribeViewModel CreateBribe() 
	{
		return (BribeViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeBribe((BribeViewModel) viewModel);
	}

	/// <summary>
	/// Empty by default, so calling it on a controller that does not override it has no effect on
	/// the bribe.
	/// </summary>
	public virtual void SetStaff(BribeViewModel bribe, StaffViewModel arg) {}
	public virtual void SetDistrict(BribeViewModel bribe, DistrictViewModel arg) {}
	public virtual void SetBudget(BribeViewModel bribe, int arg) {}
	public virtual void DoBribe(BribeViewModel bribe) {}
	public virtual void Clear(BribeViewModel bribe) {}

	[Inject] public StaffActionsManagerController StaffActionsManagerController { get; set; }
	[Inject] public StaffController StaffController { get; set; }
	[Inject] public DistrictController DistrictController { get; set; }
}
