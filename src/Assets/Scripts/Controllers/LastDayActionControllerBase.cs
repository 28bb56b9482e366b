/// <summary>
/// Creates last-day-action view models, forwards Initialize to the abstract
/// InitializeLastDayAction, and declares a single empty Ready command. The district controller is
/// injected for a subclass.
/// </summary>
public abstract class LastDayActionControllerBase : Controller 
{
	public abstract void InitializeLastDayAction(LastDayActionViewModel lastDayAction);

	public override ViewModel CreateEmpty() 
	{
		return new LastDayActionViewModel(this, true);
	}
	
	public virtual LastDayActionViewModel CreateLastDayAction() 
	{
		return (LastDayActionViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeLastDayAction((LastDayActionViewModel) viewModel);
	}

	public virtual void Ready(LastDayActionViewModel lastDayAction) {}

	[Inject] public DistrictController DistrictController { get; set; }
}
