/// <summary>
/// Creates patron view models, forwards Initialize to the abstract InitializePatron, and declares
/// one empty UpdateRelationship command that takes an UpdateRelationshipParams. It injects
/// RelationshipController, which injects PatronController back.
/// </summary>
public abstract class PatronControllerBase : Controller 
{
	public abstract void InitializePatron(PatronViewModel patron);

	public override ViewModel CreateEmpty() 
	{
		return new PatronViewModel(this, true);
	}
	
	public virtual PatronViewModel CreatePatron() 
	{
		return (PatronViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializePatron((PatronViewModel) viewModel);
	}

	public virtual void UpdateRelationship(PatronViewModel patron, UpdateRelationshipParams arg) {}

	[Inject] public DistrictController DistrictController { get; set; }
	[Inject] public RelationshipController RelationshipController { get; set; }
}
