/// <summary>
/// Base for achievement-center controllers, with a settable AchievementController property marked
/// [Inject]. CreateEmpty builds the matching view model, and Initialize casts and forwards to the
/// abstract InitializeAchievementCenter. Unless a subclass overrides PrepareAchievements, calling
/// it does nothing.
/// </summary>
public abstract class AchievementCenterControllerBase : Controller {
    [InjectAttribute]
    public AchievementController AchievementController {
        get;
        set;
    }

    public abstract void InitializeAchievementCenter(AchievementCenterViewModel achievementCenter);

    public override ViewModel CreateEmpty() {
        return new AchievementCenterViewModel(this, true);
    }

    public virtual AchievementCenterViewModel CreateAchievementCenter() {
        return (AchievementCenterViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeAchievementCenter((AchievementCenterViewModel)viewModel);
    }

    public virtual void PrepareAchievements(AchievementCenterViewModel achievementCenter, string arg) {}
}
