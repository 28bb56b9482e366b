/*
 * Creates HopViewModel objects for a staff action, running base staff-action setup before
 * InitializeHop; DoHop does nothing here.
 */
using UnityEngine;

public abstract class HopControllerBase : StaffActionController
{
	public abstract void InitializeHop(HopViewModel hop);

	public override ViewModel CreateEmpty()
	{
		return new HopViewModel(this, true);
	}

	public virtual HopViewModel CreateHop()
	{
		return (HopViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Base setup runs before the typed hook.
		base.Initialize(viewModel);
		InitializeHop((HopViewModel)viewModel);
	}

	public virtual void DoHop(HopViewModel hop)
	{
	}
}
