/*
 * Abstract controller for KapitanRelationshipViewModel, with no injected dependencies. CreateEmpty
 * builds the view model, CreateKapitanRelationship casts the inherited Create result, and
 * Initialize forwards to the abstract InitializeKapitanRelationship.
 */
using UnityEngine;

public abstract class KapitanRelationshipControllerBase : Controller
{
    public override ViewModel CreateEmpty()
    {
        ViewModel result = new KapitanRelationshipViewModel(this);
        return result;
    }

    public virtual KapitanRelationshipViewModel CreateKapitanRelationship()
    {
        return (KapitanRelationshipViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeKapitanRelationship((KapitanRelationshipViewModel)viewModel);
    }

    public abstract void InitializeKapitanRelationship(KapitanRelationshipViewModel kapitanRelationship);
}
