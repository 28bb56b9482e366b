/*
 * Sets up the power-interruption staff action, running StaffActionController setup before
 * InitializePowerInterruption. SetBudget and DoPowerInterruption have empty bodies, so they do
 * nothing unless overridden.
 */
using UnityEngine;

public abstract class PowerInterruptionControllerBase : StaffActionController
{
	public abstract void InitializePowerInterruption(PowerInterruptionViewModel powerInterruption);

	public override ViewModel CreateEmpty()
	{
		return new PowerInterruptionViewModel(this, true);
	}

	public virtual PowerInterruptionViewModel CreatePowerInterruption()
	{
		return (PowerInterruptionViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializePowerInterruption((PowerInterruptionViewModel)viewModel);
	}

	/// <summary>
	/// The int argument is ignored here.
	/// </summary>
	public virtual void SetBudget(PowerInterruptionViewModel powerInterruption, int arg)
	{
	}

	public virtual void DoPowerInterruption(PowerInterruptionViewModel powerInterruption)
	{
	}
}
