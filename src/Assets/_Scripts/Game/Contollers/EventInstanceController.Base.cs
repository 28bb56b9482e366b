/*
 * Creates EventInstanceViewModel objects and forwards Initialize to the typed
 * InitializeEventInstance, with EventsSystemController injected for the subclass's use.
 */
using UnityEngine;

public abstract class EventInstanceControllerBase : Controller
{
	public abstract void InitializeEventInstance(EventInstanceViewModel eventInstance);

	[Inject]
	public EventsSystemController EventsSystemController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new EventInstanceViewModel(this, true);
	}

	public virtual EventInstanceViewModel CreateEventInstance()
	{
		return (EventInstanceViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The cast throws InvalidCastException if a view model of another type is passed.
		InitializeEventInstance((EventInstanceViewModel)viewModel);
	}
}
