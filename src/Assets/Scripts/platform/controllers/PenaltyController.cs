/// <summary>
/// Overrides the penalty initializer with an empty body, so initializing a penalty view model does
/// nothing here.
/// </summary>
public class PenaltyController : PenaltyControllerBase
{
    public override void InitializePenalty(PenaltyViewModel penalty){}
}
