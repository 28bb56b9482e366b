/*
 * Creates ParameterViewModel objects and forwards Initialize to InitializeParameter, injecting
 * CandidateBonusController and ActionEntryController for the subclass's use.
 */
using UnityEngine;

public abstract class ParameterControllerBase : Controller
{
	public abstract void InitializeParameter(ParameterViewModel parameter);

	[Inject]
	public CandidateBonusController CandidateBonusController { get; set; }

	[Inject]
	public ActionEntryController ActionEntryController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new ParameterViewModel(this, true);
	}

	public virtual ParameterViewModel CreateParameter()
	{
		return (ParameterViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Any other view-model type makes this cast throw.
		InitializeParameter((ParameterViewModel)viewModel);
	}
}
