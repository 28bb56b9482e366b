/*
 * Creates PropertyViewModel objects and forwards Initialize to InitializeProperty, injecting
 * GameEventController, which injects PropertyController in turn.
 */
using UnityEngine;

public abstract class PropertyControllerBase : Controller
{
	public abstract void InitializeProperty(PropertyViewModel property);

	[Inject]
	public GameEventController GameEventController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new PropertyViewModel(this, true);
	}

	public virtual PropertyViewModel CreateProperty()
	{
		return (PropertyViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Throws InvalidCastException for any other view-model type.
		InitializeProperty((PropertyViewModel)viewModel);
	}
}
