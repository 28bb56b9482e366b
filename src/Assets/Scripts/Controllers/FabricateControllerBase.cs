/// <summary>
/// Creates fabricate view models on top of StaffActionController, adding empty virtual budget and
/// execute commands for a subclass to override.
/// </summary>
public abstract class FabricateControllerBase : StaffActionController 
{
	public abstract void InitializeFabricate(FabricateViewModel fabricate);

	public override ViewModel CreateEmpty() 
	{
		return new FabricateViewModel(this, true);
	}
	
	public virtual FabricateViewModel CreateFabricate() 
	{
		return (FabricateViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		// The inherited initialization runs before InitializeFabricate, so the subclass step comes
		// after whatever the base step does.
		base.Initialize(viewModel);
		this.InitializeFabricate((FabricateViewModel) viewModel);
	}

	public virtual void SetBudget(FabricateViewModel fabricate, int arg) {}
	public virtual void DoFabricate(FabricateViewModel fabricate) {}
}
