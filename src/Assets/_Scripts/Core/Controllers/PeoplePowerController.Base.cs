/*
 * Sets up the people-power staff action: after the base staff-action setup it calls
 * InitializePeoplePower. SetBudget, SetLogistics and DoPeoplePower are empty overridable hooks.
 */
using UnityEngine;

public abstract class PeoplePowerControllerBase : StaffActionController
{
	public abstract void InitializePeoplePower(PeoplePowerViewModel peoplePower);

	public override ViewModel CreateEmpty()
	{
		return new PeoplePowerViewModel(this, true);
	}

	public virtual PeoplePowerViewModel CreatePeoplePower()
	{
		return (PeoplePowerViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializePeoplePower((PeoplePowerViewModel)viewModel);
	}

	public virtual void SetBudget(PeoplePowerViewModel peoplePower, int arg)
	{
	}

	/// <summary>
	/// Like SetBudget, its int argument is ignored by this base body.
	/// </summary>
	public virtual void SetLogistics(PeoplePowerViewModel peoplePower, int arg)
	{
	}

	public virtual void DoPeoplePower(PeoplePowerViewModel peoplePower)
	{
	}
}
