/// <summary>
/// Creates event-choice view models and hands Initialize to the abstract InitializeEventChoice. It
/// injects EventEntryController, which in turn injects EventChoiceController, so the two refer to
/// each other.
/// </summary>
public abstract class EventChoiceControllerBase : Controller 
{
	public abstract void InitializeEventChoice(EventChoiceViewModel eventChoice);

	public override ViewModel CreateEmpty() 
	{
		return new EventChoiceViewModel(this, true);
	}
	
	public virtual EventChoiceViewModel CreateEventChoice() 
	{
		return (EventChoiceViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeEventChoice((EventChoiceViewModel) viewModel);
	}

	[Inject] public EventEntryController EventEntryController { get; set; }
}
