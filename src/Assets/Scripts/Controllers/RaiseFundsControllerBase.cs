/// <summary>
/// Creates raise-funds view models on top of StaffActionController and adds one empty DoRaiseFunds
/// command, with the staff-actions manager controller injected for an override.
/// </summary>
public abstract class RaiseFundsControllerBase : StaffActionController 
{
	public abstract void InitializeRaiseFunds(RaiseFundsViewModel raiseFunds);

	public override ViewModel CreateEmpty() 
	{
		return new RaiseFundsViewModel(this, true);
	}
	
	public virtual RaiseFundsViewModel CreateRaiseFunds() 
	{
		return (RaiseFundsViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		// The base Initialize runs first, and then InitializeRaiseFunds runs with the same view
		// model cast to RaiseFundsViewModel.
		base.Initialize(viewModel);
		this.InitializeRaiseFunds((RaiseFundsViewModel) viewModel);
	}

	public virtual void DoRaiseFunds(RaiseFundsViewModel raiseFunds) {}

	[Inject] public StaffActionsManagerController StaffActionsManagerController { get; set; }
}
