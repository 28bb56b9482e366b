/// <summary>
/// Overrides the platform strengths initializer with an empty body, so initialization performs no
/// work here.
/// </summary>
public class PlatformStrengthsController : PlatformStrengthsControllerBase
{
    public override void InitializePlatformStrengths(PlatformStrengthsViewModel platformStrengths){}
}
