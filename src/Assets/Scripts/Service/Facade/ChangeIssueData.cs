/// <summary>
/// The issue to put at a platform slot of the candidate (argument of ModelCenter's Change*Issue commands).
/// </summary>
public class ChangeIssueData {
    public class IssueEntry {
        public string Name { get; set; }
        public int Value { get; set; }
    }

    private readonly IssueEntry issue = new IssueEntry();

    public int Index { get; set; }

    public IssueEntry Issue {
        get { return issue; }
    }
}
