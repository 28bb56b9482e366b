/// <summary>
/// Creates move view models on top of StaffActionController and adds empty virtual DoMove and
/// DoExtraMove commands, with the staff-actions manager controller injected.
/// </summary>
public abstract class MoveControllerBase : StaffActionController 
{
	public abstract void InitializeMove(MoveViewModel move);

	public override ViewModel CreateEmpty() 
	{
		return new MoveViewModel(this, true);
	}
	
	public virtual MoveViewModel CreateMove() 
	{
		return (MoveViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		// The inherited Initialize is called before InitializeMove, so the move-specific step runs
		// second.
		base.Initialize(viewModel);
		this.InitializeMove((MoveViewModel) viewModel);
	}

	public virtual void DoMove(MoveViewModel move) {}
	public virtual void DoExtraMove(MoveViewModel move) {}

	[Inject] public StaffActionsManagerController StaffActionsManagerController { get; set; }
}
