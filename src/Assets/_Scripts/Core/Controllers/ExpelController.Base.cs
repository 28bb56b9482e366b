/*
 * Sets up the expel staff action: after the base staff-action setup it calls InitializeExpel, and
 * its two commands are empty overridable hooks.
 */
using UnityEngine;

public abstract class ExpelControllerBase : StaffActionController
{
	public abstract void InitializeExpel(ExpelViewModel expel);

	public override ViewModel CreateEmpty()
	{
		return new ExpelViewModel(this, true);
	}

	public virtual ExpelViewModel CreateExpel()
	{
		return (ExpelViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeExpel((ExpelViewModel)viewModel);
	}

	/// <summary>
	/// The chosen StaffViewModel is ignored by this base body.
	/// </summary>
	public virtual void SetTargetStaff(ExpelViewModel expel, StaffViewModel arg)
	{
	}

	public virtual void DoExpel(ExpelViewModel expel)
	{
	}
}
