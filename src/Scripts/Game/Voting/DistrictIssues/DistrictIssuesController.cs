/// <summary>
/// Controller for district issues models; initialization adds nothing to the base.
/// </summary>
public class DistrictIssuesController : DistrictIssuesControllerBase
{
    public override void InitializeDistrictIssues(DistrictIssuesViewModel districtIssues)
    {
    }
}
