/// <summary>
/// Controller for KapitanRelationship models; initialization adds nothing to the base.
/// </summary>
public class KapitanRelationshipController : KapitanRelationshipControllerBase
{
    public override void InitializeKapitanRelationship(KapitanRelationshipViewModel kapitanRelationship)
    {
    }
}
