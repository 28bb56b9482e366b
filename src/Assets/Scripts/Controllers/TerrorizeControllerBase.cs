/// <summary>
/// Creates terrorize view models on top of StaffActionController and adds empty budget,
/// target-staff, turn-count and execute commands for a subclass to override.
/// </summary>
public abstract class TerrorizeControllerBase : StaffActionController 
{
	public abstract void InitializeTerrorize(TerrorizeViewModel terrorize);

	public override ViewModel CreateEmpty() 
	{
		return new TerrorizeViewModel(this, true);
	}
	
	public virtual TerrorizeViewModel CreateTerrorize() 
	{
		return (TerrorizeViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		// The inherited Initialize is called first, then InitializeTerrorize runs on the same view
		// model cast to TerrorizeViewModel.
		base.Initialize(viewModel);
		this.InitializeTerrorize((TerrorizeViewModel) viewModel);
	}

	public virtual void SetBudget(TerrorizeViewModel terrorize, int arg) {}
	public virtual void SetTargetStaff(TerrorizeViewModel terrorize, StaffViewModel arg) {}
	public virtual void SetNumberOfTurns(TerrorizeViewModel terrorize, int arg) {}
	public virtual void DoTerrorize(TerrorizeViewModel terrorize) {}
}
