/*
 * Sets up the distract-voters staff action: it creates DistractVotersViewModel objects, runs
 * shared staff-action setup and then the typed hook, and leaves SetBudget and DoDistractVoters as
 * empty overridable commands.
 */
using UnityEngine;

public abstract class DistractVotersControllerBase : StaffActionController
{
	public abstract void InitializeDistractVoters(DistractVotersViewModel distractVoters);

	public override ViewModel CreateEmpty()
	{
		return new DistractVotersViewModel(this, true);
	}

	public virtual DistractVotersViewModel CreateDistractVoters()
	{
		return (DistractVotersViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The StaffActionController setup runs before the subclass's InitializeDistractVoters sees
		// the view model.
		base.Initialize(viewModel);
		InitializeDistractVoters((DistractVotersViewModel)viewModel);
	}

	public virtual void SetBudget(DistractVotersViewModel distractVoters, int arg)
	{
	}

	public virtual void DoDistractVoters(DistractVotersViewModel distractVoters)
	{
	}
}
