/*
 * View model base for quick play settings. Bind runs the base binding, then creates a string
 * Difficulty property and int CampaignLength and StartingFunds properties. The three command
 * fields take this view model as sender and an argument matching each property's type: string for
 * difficulty and int for the other two.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class QuickPlaySettingsViewModelBase : ViewModel
{
    public P<string> _DifficultyProperty;

    public P<int> _CampaignLengthProperty;

    public P<int> _StartingFundsProperty;

    protected CommandWithSenderAndArgument<QuickPlaySettingsViewModel, string> _SetDifficulty;

    protected CommandWithSenderAndArgument<QuickPlaySettingsViewModel, int> _SetCampaignLength;

    protected CommandWithSenderAndArgument<QuickPlaySettingsViewModel, int> _SetStartingFunds;

    public QuickPlaySettingsViewModelBase(QuickPlaySettingsControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public QuickPlaySettingsViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._DifficultyProperty = new P<string>((ViewModel)this, "Difficulty");
        this._CampaignLengthProperty = new P<int>((ViewModel)this, "CampaignLength");
        this._StartingFundsProperty = new P<int>((ViewModel)this, "StartingFunds");
    }
}
