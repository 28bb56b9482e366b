/*
 * Creates EventCandidateInfoViewModel objects and forwards Initialize to the typed
 * InitializeEventCandidateInfo, with EventEntryController injected for the subclass's use.
 */
using UnityEngine;

public abstract class EventCandidateInfoControllerBase : Controller
{
	public abstract void InitializeEventCandidateInfo(EventCandidateInfoViewModel eventCandidateInfo);

	[Inject]
	public EventEntryController EventEntryController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new EventCandidateInfoViewModel(this, true);
	}

	public virtual EventCandidateInfoViewModel CreateEventCandidateInfo()
	{
		return (EventCandidateInfoViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Throws InvalidCastException for a view model of another type.
		InitializeEventCandidateInfo((EventCandidateInfoViewModel)viewModel);
	}
}
