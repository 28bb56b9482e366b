/// <summary>
/// View class that adds nothing to its base, DistrictsManagerResolverViewViewBase.
/// </summary>
public class DistrictsManagerResolverView : DistrictsManagerResolverViewViewBase {

}
