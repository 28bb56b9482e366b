/*
 * Sets up the inspire staff action: base staff-action setup runs, then InitializeInspire, and
 * SetBudget and DoInspire are empty overridable hooks.
 */
using UnityEngine;

public abstract class InspireControllerBase : StaffActionController
{
	public abstract void InitializeInspire(InspireViewModel inspire);

	public override ViewModel CreateEmpty()
	{
		return new InspireViewModel(this, true);
	}

	public virtual InspireViewModel CreateInspire()
	{
		return (InspireViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeInspire((InspireViewModel)viewModel);
	}

	/// <summary>
	/// The int argument goes unused in this base body.
	/// </summary>
	public virtual void SetBudget(InspireViewModel inspire, int arg)
	{
	}

	public virtual void DoInspire(InspireViewModel inspire)
	{
	}
}
