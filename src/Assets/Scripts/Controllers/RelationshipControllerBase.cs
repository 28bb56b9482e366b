/// <summary>
/// Creates relationship view models and forwards Initialize to the abstract InitializeRelationship.
/// It declares no commands and injects only PatronController, which injects RelationshipController
/// back.
/// </summary>
public abstract class RelationshipControllerBase : Controller 
{
	public abstract void InitializeRelationship(RelationshipViewModel relationship);

	public override ViewModel CreateEmpty() 
	{
		return new RelationshipViewModel(this, true);
	}
	
	public virtual RelationshipViewModel CreateRelationship() 
	{
		return (RelationshipViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeRelationship((RelationshipViewModel) viewModel);
	}


	[Inject] public PatronController PatronController { get; set; }
}
