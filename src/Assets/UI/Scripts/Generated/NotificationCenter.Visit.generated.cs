/// <summary>
/// Base for visit controllers, holding an injectable DistrictController. CreateEmpty builds a
/// VisitViewModel. Initialize and CreateVisit cast to VisitViewModel, and Initialize then calls the
/// abstract InitializeVisit.
/// </summary>
public abstract class VisitControllerBase : Controller {
    [InjectAttribute]
    public DistrictController DistrictController {
        get;
        set;
    }

    public abstract void InitializeVisit(VisitViewModel visit);

    public override ViewModel CreateEmpty() {
        return new VisitViewModel(this, true);
    }

    public virtual VisitViewModel CreateVisit() {
        return (VisitViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeVisit((VisitViewModel)viewModel);
    }
}
