/// <summary>
/// Creates event-entry view models and forwards Initialize to the abstract InitializeEventEntry. It
/// injects the events-system, event-choice and candidate-info controllers; the first two also
/// inject EventEntryController back.
/// </summary>
public abstract class EventEntryControllerBase : Controller 
{
	public abstract void InitializeEventEntry(EventEntryViewModel eventEntry);

	public override ViewModel CreateEmpty() 
	{
		return new EventEntryViewModel(this, true);
	}
	
	public virtual EventEntryViewModel CreateEventEntry() 
	{
		return (EventEntryViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeEventEntry((EventEntryViewModel) viewModel);
	}

	[Inject] public EventsSystemController EventsSystemController { get; set; }
	[Inject] public EventChoiceController EventChoiceController { get; set; }
	[Inject] public EventCandidateInfoController EventCandidateInfoController { get; set; }
}
