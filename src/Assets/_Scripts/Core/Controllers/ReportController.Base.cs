/*
 * Creates ReportViewModel objects for a staff action and runs the base staff-action setup before
 * InitializeReport; DoReport is an empty hook.
 */
using UnityEngine;

public abstract class ReportControllerBase : StaffActionController
{
	public abstract void InitializeReport(ReportViewModel report);

	public override ViewModel CreateEmpty()
	{
		return new ReportViewModel(this, true);
	}

	public virtual ReportViewModel CreateReport()
	{
		return (ReportViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		base.Initialize(viewModel);
		// Typed hook runs after base setup.
		InitializeReport((ReportViewModel)viewModel);
	}

	public virtual void DoReport(ReportViewModel report)
	{
	}
}
