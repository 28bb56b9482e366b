/// <summary>
/// Controller for issue models; initialization adds nothing to the base.
/// </summary>
public class IssueController : IssueControllerBase
{
    public override void InitializeIssue(IssueViewModel issue)
    {
    }
}
