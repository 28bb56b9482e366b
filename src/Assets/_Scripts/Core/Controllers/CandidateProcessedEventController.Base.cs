/*
 * Creates CandidateProcessedEventViewModel objects and sends the untyped Initialize call on to the
 * typed InitializeCandidateProcessedEvent, keeping EventsSystemController injected for the
 * subclass.
 */
using UnityEngine;

public abstract class CandidateProcessedEventControllerBase : Controller
{
	public abstract void InitializeCandidateProcessedEvent(CandidateProcessedEventViewModel candidateProcessedEvent);

	[Inject]
	public EventsSystemController EventsSystemController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new CandidateProcessedEventViewModel(this, true);
	}

	public virtual CandidateProcessedEventViewModel CreateCandidateProcessedEvent()
	{
		// Whatever the inherited Create returns is cast here, so any other type fails with
		// InvalidCastException.
		return (CandidateProcessedEventViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeCandidateProcessedEvent((CandidateProcessedEventViewModel)viewModel);
	}
}
