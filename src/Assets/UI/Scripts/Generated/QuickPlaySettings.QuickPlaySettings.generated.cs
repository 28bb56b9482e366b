/// <summary>
/// Base for quick-play-settings controllers, with no injected dependencies. CreateEmpty builds a
/// QuickPlaySettingsViewModel, and Initialize casts and forwards to the abstract
/// InitializeQuickPlaySettings. SetDifficulty takes a string, and SetCampaignLength and
/// SetStartingFunds take ints. All three have empty bodies and change nothing unless overridden.
/// </summary>
public abstract class QuickPlaySettingsControllerBase : Controller {
    public abstract void InitializeQuickPlaySettings(QuickPlaySettingsViewModel quickPlaySettings);

    public override ViewModel CreateEmpty() {
        return new QuickPlaySettingsViewModel(this, true);
    }

    public virtual QuickPlaySettingsViewModel CreateQuickPlaySettings() {
        return (QuickPlaySettingsViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel) {
        InitializeQuickPlaySettings((QuickPlaySettingsViewModel)viewModel);
    }

    public virtual void SetDifficulty(QuickPlaySettingsViewModel quickPlaySettings, string arg) {}
    public virtual void SetCampaignLength(QuickPlaySettingsViewModel quickPlaySettings, int arg) {}
    public virtual void SetStartingFunds(QuickPlaySettingsViewModel quickPlaySettings, int arg) {}
}
