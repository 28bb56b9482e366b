/// <summary>
/// Creates events-system view models, forwards Initialize to the abstract InitializeEventsSystem,
/// and declares reset, validate, open, execute-choice and choice-condition commands as empty
/// virtuals. Events are opened either at random for a candidate or by a string argument.
/// </summary>
public abstract class EventsSystemControllerBase : Controller 
{
	public abstract void InitializeEventsSystem(EventsSystemViewModel eventsSystem);

	public override ViewModel CreateEmpty() 
	{
		return new EventsSystemViewModel(this, true);
	}
	
	public virtual EventsSystemViewModel CreateEventsSystem() 
	{
		return (EventsSystemViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeEventsSystem((EventsSystemViewModel) viewModel);
	}

	/// <summary>
	/// This overload sits beside the override above. A call whose argument is statically typed
	/// EventsSystemViewModel binds here, not to the override, so it does not reach
	/// InitializeEventsSystem, and it does nothing unless overridden.
	/// </summary>
	public virtual void Initialize(EventsSystemViewModel eventsSystem) {}
	public virtual void Reset(EventsSystemViewModel eventsSystem) {}
	public virtual void Validate(EventsSystemViewModel eventsSystem) {}
	public virtual void OpenRandomEvent(EventsSystemViewModel eventsSystem, CandidateViewModel arg) {}
	public virtual void ExecuteChoice(EventsSystemViewModel eventsSystem, string arg) {}
	public virtual void ProcessChoiceConditions(EventsSystemViewModel eventsSystem) {}
	public virtual void OpenEvent(EventsSystemViewModel eventsSystem, string arg) {}

	[Inject] public PersistenceManagerController PersistenceManagerController { get; set; }
	[Inject] public EventEntryController EventEntryController { get; set; }
	[Inject] public CandidateController CandidateController { get; set; }
	[Inject] public ModelCenterController ModelCenterController { get; set; }
	[Inject] public EventInstanceController EventInstanceController { get; set; }
	[Inject] public CandidateProcessedEventController CandidateProcessedEventController { get; set; }
}
