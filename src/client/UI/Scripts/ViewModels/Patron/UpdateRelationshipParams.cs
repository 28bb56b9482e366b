/// <summary>
/// Argument of Patron's UpdateRelationship command.
/// </summary>
public class UpdateRelationshipParams {
    public string CandidateId { get; set; }
    public int ChangeValue { get; set; }

    // A silent update shows no notification
    public bool IsSilent { get; set; }
}
