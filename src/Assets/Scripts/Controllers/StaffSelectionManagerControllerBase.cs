/// <summary>
/// Creates staff-selection-manager view models and forwards Initialize to the abstract
/// InitializeStaffSelectionManager. It declares empty select commands and injects the staff
/// controller.
/// </summary>
public abstract class StaffSelectionManagerControllerBase : Controller 
{
	public abstract void InitializeStaffSelectionManager(StaffSelectionManagerViewModel staffSelectionManager);

	public override ViewModel CreateEmpty() 
	{
		return new StaffSelectionManagerViewModel(this, true);
	}
	
	public virtual StaffSelectionManagerViewModel CreateStaffSelectionManager() 
	{
		return (StaffSelectionManagerViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeStaffSelectionManager((StaffSelectionManagerViewModel) viewModel);
	}

	/// <summary>
	/// SelectStaff and SelectStaffSilently take the same arguments, while SelectDefaultStaff takes
	/// no staff at all; all three do nothing unless overridden.
	/// </summary>
	public virtual void SelectStaff(StaffSelectionManagerViewModel staffSelectionManager, StaffViewModel arg) {}
	public virtual void SelectDefaultStaff(StaffSelectionManagerViewModel staffSelectionManager) {}
	public virtual void SelectStaffSilently(StaffSelectionManagerViewModel staffSelectionManager, StaffViewModel arg) {}

	[Inject] public StaffController StaffController { get; set; }
}
