/// <summary>
/// Overrides the visit initializer with an empty body, so initializing a visit view model does
/// nothing here.
/// </summary>
public class VisitController : VisitControllerBase
{
	public override void InitializeVisit(VisitViewModel visit){}
}
