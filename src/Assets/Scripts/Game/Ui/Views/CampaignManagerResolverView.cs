/// <summary>
/// Adds no behaviour of its own beyond its generated base class.
/// </summary>
public class CampaignManagerResolverView : CampaignManagerResolverViewViewBase
{
}
