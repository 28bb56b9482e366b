/// <summary>
/// Creates staff-action view models, forwards Initialize to the abstract InitializeStaffAction, and
/// declares empty SetStaff, SetDistrict and Clear commands. The staff and district controllers are
/// injected for an override's use.
/// </summary>
public abstract class StaffActionControllerBase : Controller 
{
	public abstract void InitializeStaffAction(StaffActionViewModel staffAction);

	public override ViewModel CreateEmpty() 
	{
		return new StaffActionViewModel(this, true);
	}
	
	public virtual StaffActionViewModel CreateStaffAction() 
	{
		return (StaffActionViewModel) this.Create();
	}
	
	/// <summary>
	/// This override does not call base.Initialize, so any Controller-level initialization is
	/// skipped here, as in the other controllers that derive directly from Controller.
	/// </summary>
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeStaffAction((StaffActionViewModel) viewModel);
	}

	public virtual void SetStaff(StaffActionViewModel staffAction, StaffViewModel arg) {}
	public virtual void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel arg) {}
	public virtual void Clear(StaffActionViewModel staffAction) {}

	[Inject] public StaffController StaffController { get; set; }
	[Inject] public DistrictController DistrictController { get; set; }
}
