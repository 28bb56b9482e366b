/*
 * Creates DonViewModel objects for a staff action and runs the base staff-action setup before
 * InitializeDon; DoDon is an empty hook.
 */
using UnityEngine;

public abstract class DonControllerBase : StaffActionController
{
	public abstract void InitializeDon(DonViewModel don);

	public override ViewModel CreateEmpty()
	{
		return new DonViewModel(this, true);
	}

	public virtual DonViewModel CreateDon()
	{
		return (DonViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Shared staff-action setup comes first, then the typed hook.
		base.Initialize(viewModel);
		InitializeDon((DonViewModel)viewModel);
	}

	public virtual void DoDon(DonViewModel don)
	{
	}
}
