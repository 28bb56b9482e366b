/*
 * Sets up the settle staff action: StaffActionController setup runs, then InitializeSettle, and
 * SetBudget and DoSettle are empty until overridden.
 */
using UnityEngine;

public abstract class SettleControllerBase : StaffActionController
{
	public abstract void InitializeSettle(SettleViewModel settle);

	public override ViewModel CreateEmpty()
	{
		return new SettleViewModel(this, true);
	}

	public virtual SettleViewModel CreateSettle()
	{
		return (SettleViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeSettle((SettleViewModel)viewModel);
	}

	/// <summary>
	/// The int argument goes unused here.
	/// </summary>
	public virtual void SetBudget(SettleViewModel settle, int arg)
	{
	}

	public virtual void DoSettle(SettleViewModel settle)
	{
	}
}
