/// <summary>
/// Base for action-entry controllers, exposing two [Inject] properties:
/// NotificationCenterController and ParameterController. Nothing in the class reads either one.
/// Initialize narrows the view model to ActionEntryViewModel and calls the abstract
/// InitializeActionEntry, and CreateActionEntry casts Create's result the same way.
/// </summary>
public abstract class ActionEntryControllerBase : Controller {
    [InjectAttribute]
    public NotificationCenterController NotificationCenterController {
        get;
        set;
    }
    [InjectAttribute]
    public ParameterController ParameterController {
        get;
        set;
    }

    public abstract void InitializeActionEntry(ActionEntryViewModel actionEntry);

    public override ViewModel CreateEmpty() {
        return new ActionEntryViewModel(this, true);
    }

    public virtual ActionEntryViewModel CreateActionEntry() {
        return (ActionEntryViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeActionEntry((ActionEntryViewModel)viewModel);
    }
}
