/// <summary>
/// Creates and initializes blockade view models and declares the blockade commands as empty
/// virtuals: staff, district, budget, turn count, clear and execute. A subclass implements
/// InitializeBlockade and overrides whichever commands it needs, using the injected staff and
/// district controllers.
/// </summary>
public abstract class BlockadeControllerBase : Controller 
{
	public abstract void InitializeBlockade(BlockadeViewModel blockade);

	public override ViewModel CreateEmpty() 
	{
		return new BlockadeViewModel(this, true);
	}
	
	public virtual BlockadeViewModel CreateBlockade() 
	{
		return (BlockadeViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeBlockade((BlockadeViewModel) viewModel);
	}

	/// <summary>
	/// The class derives straight from Controller, so SetStaff and SetDistrict are declared here
	/// rather than inherited, and both do nothing unless overridden.
	/// </summary>
	public virtual void SetStaff(BlockadeViewModel blockade, StaffViewModel arg) {}
	public virtual void SetDistrict(BlockadeViewModel blockade, DistrictViewModel arg) {}
	public virtual void SetBudget(BlockadeViewModel blockade, int arg) {}
	public virtual void SetNumberOfTurns(BlockadeViewModel blockade, int arg) {}
	public virtual void Clear(BlockadeViewModel blockade) {}
	public virtual void DoBlockade(BlockadeViewModel blockade) {}

	[Inject] public StaffController StaffController { get; set; }
	[Inject] public DistrictController DistrictController { get; set; }
}
