/// <summary>
/// Base for achievement controllers. CreateEmpty returns an AchievementViewModel tied to this
/// controller with the flag true. CreateAchievement casts the inherited Create result. Initialize
/// casts its argument and hands it to the InitializeAchievement that subclasses must supply.
/// </summary>
public abstract class AchievementControllerBase : Controller {
    [InjectAttribute]
    public AchievementCenterController AchievementCenterController {
        get;
        set;
    }

    public abstract void InitializeAchievement(AchievementViewModel achievement);

    public override ViewModel CreateEmpty() {
        return new AchievementViewModel(this, true);
    }

    public virtual AchievementViewModel CreateAchievement() {
        return (AchievementViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeAchievement((AchievementViewModel)viewModel);
    }
}
