/*
 * Creates WeekendReportViewModel objects and forwards Initialize to InitializeWeekendReport.
 * AddTally and Reset have empty bodies, so tallies are collected or cleared only by a subclass's
 * overrides, which can use the injected ModelCenterController and VoteTallyController.
 */
using UnityEngine;

public abstract class WeekendReportControllerBase : Controller
{
	public abstract void InitializeWeekendReport(WeekendReportViewModel weekendReport);

	[Inject]
	public ModelCenterController ModelCenterController { get; set; }

	[Inject]
	public VoteTallyController VoteTallyController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new WeekendReportViewModel(this, true);
	}

	public virtual WeekendReportViewModel CreateWeekendReport()
	{
		return (WeekendReportViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeWeekendReport((WeekendReportViewModel)viewModel);
	}

	/// <summary>
	/// The VoteTallyViewModel argument goes unused in this base body.
	/// </summary>
	public virtual void AddTally(WeekendReportViewModel weekendReport, VoteTallyViewModel arg)
	{
	}

	public virtual void Reset(WeekendReportViewModel weekendReport)
	{
	}
}
