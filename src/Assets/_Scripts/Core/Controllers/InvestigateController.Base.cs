/*
 * Creates InvestigateViewModel objects for a staff action. Initialize runs the
 * StaffActionController setup first, then InitializeInvestigate; SetBudget and DoInvestigate stay
 * empty until overridden.
 */
using UnityEngine;

public abstract class InvestigateControllerBase : StaffActionController
{
	public abstract void InitializeInvestigate(InvestigateViewModel investigate);

	public override ViewModel CreateEmpty()
	{
		return new InvestigateViewModel(this, true);
	}

	public virtual InvestigateViewModel CreateInvestigate()
	{
		return (InvestigateViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		base.Initialize(viewModel);
		// Typed hook runs only after the base setup.
		InitializeInvestigate((InvestigateViewModel)viewModel);
	}

	public virtual void SetBudget(InvestigateViewModel investigate, int arg)
	{
	}

	public virtual void DoInvestigate(InvestigateViewModel investigate)
	{
	}
}
