/// <summary>
/// Creates concern view models with a name, which is asserted non-empty, and an integer value.
/// </summary>
public class ConcernController : ConcernControllerBase
{
    public override void InitializeConcern(ConcernViewModel concern)
    {
    }

    public ConcernViewModel CreateConcern(string name, int value)
    {
        Assertion.AssertNotEmpty(name);
        ConcernViewModel concern = CreateConcern();
        concern.Name = name;
        concern.Value = value;
        return concern;
    }
}
