/// <summary>
/// Creates gift view models on top of StaffActionController and adds empty virtual execute, budget
/// and patron-type commands. The staff-actions manager controller is injected for an override's
/// use.
/// </summary>
public abstract class GiftControllerBase : StaffActionController 
{
	public abstract void InitializeGift(GiftViewModel gift);

	public override ViewModel CreateEmpty() 
	{
		return new GiftViewModel(this, true);
	}
	
	public virtual GiftViewModel CreateGift() 
	{
		return (GiftViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		// The base Initialize is called first, so inherited setup happens before InitializeGift
		// runs.
		base.Initialize(viewModel);
		this.InitializeGift((GiftViewModel) viewModel);
	}

	public virtual void DoGift(GiftViewModel gift) {}
	public virtual void SetBudget(GiftViewModel gift, int arg) {}
	public virtual void SetPatronType(GiftViewModel gift, PatronType arg) {}

	[Inject] public StaffActionsManagerController StaffActionsManagerController { get; set; }
}
