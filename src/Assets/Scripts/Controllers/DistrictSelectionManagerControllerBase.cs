/// <summary>
/// Creates district-selection-manager view models, forwards Initialize to the abstract
/// InitializeDistrictSelectionManager, and declares select, clear and show-info commands as empty
/// virtuals for a subclass to override.
/// </summary>
public abstract class DistrictSelectionManagerControllerBase : Controller 
{
	public abstract void InitializeDistrictSelectionManager(DistrictSelectionManagerViewModel districtSelectionManager);

	public override ViewModel CreateEmpty() 
	{
		return new DistrictSelectionManagerViewModel(this, true);
	}
	
	public virtual DistrictSelectionManagerViewModel CreateDistrictSelectionManager() 
	{
		return (DistrictSelectionManagerViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeDistrictSelectionManager((DistrictSelectionManagerViewModel) viewModel);
	}

	public virtual void SelectDistrict(DistrictSelectionManagerViewModel districtSelectionManager, DistrictViewModel arg) {}
	/// <summary>
	/// ClearSelectedDistrict and ShowDistrictInfo take only the manager view model, with no
	/// district argument, unlike SelectDistrict above.
	/// </summary>
	public virtual void ClearSelectedDistrict(DistrictSelectionManagerViewModel districtSelectionManager) {}
	public virtual void ShowDistrictInfo(DistrictSelectionManagerViewModel districtSelectionManager) {}

	/// <summary>
	/// This controller injects ModelCenterController, and ModelCenterControllerBase injects
	/// DistrictSelectionManagerController, so the two refer to each other.
	/// </summary>
	[Inject] public DistrictController DistrictController { get; set; }
	[Inject] public ModelCenterController ModelCenterController { get; set; }
}
