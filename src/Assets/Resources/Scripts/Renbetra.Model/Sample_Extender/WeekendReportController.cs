/// <summary>
/// Keeps the list of vote tallies shown in the weekend report. Reset empties the list one item at a
/// time from the front. AddTally stores a new tally, built by the injected controller, with the
/// source's three counts copied in. ResolveModel fetches the report instance registered under a
/// fixed name.
/// </summary>
public class WeekendReportController : WeekendReportControllerBase
{
    private const string SINGLE_MODEL_NAME = "WeekendReport";
    
    [Inject] public VoteTallyController tallyController { get; set; }

    public WeekendReportController()
    {
    }

    public override void InitializeWeekendReport(WeekendReportViewModel weekendReport)
    {
    }

    public override void Reset(WeekendReportViewModel weekendReport)
    {
        while (weekendReport.TallyList.Count > 0)
        {
            weekendReport.TallyList.RemoveAt(0);
        }
    }

    public override void AddTally(WeekendReportViewModel weekendReport, VoteTallyViewModel tally)
    {
        VoteTallyViewModel list = tallyController.CreateVoteTally();
        list.Candidate1 = tally.Candidate1;
        list.Candidate2 = tally.Candidate2;
        list.Undecided = tally.Undecided;
        weekendReport.TallyList.Add(list);
    }

    public WeekendReportViewModel ResolveModel()
    {
        return Container.Resolve<WeekendReportViewModel>(SINGLE_MODEL_NAME, false, new object[0]);
    }
}
