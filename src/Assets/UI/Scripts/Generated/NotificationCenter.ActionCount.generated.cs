/// <summary>
/// Base for action-count controllers, holding an injectable DistrictController. CreateEmpty returns
/// a new ActionCountViewModel bound to this controller. Initialize and CreateActionCount both cast
/// to that type, and Initialize then delegates to the abstract InitializeActionCount.
/// </summary>
public abstract class ActionCountControllerBase : Controller {
    [InjectAttribute]
    public DistrictController DistrictController {
        get;
        set;
    }

    public abstract void InitializeActionCount(ActionCountViewModel actionCount);

    public override ViewModel CreateEmpty() {
        return new ActionCountViewModel(this, true);
    }

    public virtual ActionCountViewModel CreateActionCount() {
        return (ActionCountViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeActionCount((ActionCountViewModel)viewModel);
    }
}
