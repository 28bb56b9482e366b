
/// <summary>
/// Sets up a LastDaySettingsViewModel through a LastDaySettingsController from the game container.
/// It fills the player and AI candidates from two other views, and sends the StartElection and
/// TallyVotes commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class LastDaySettingsViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _Player;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _AI;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(LastDaySettingsViewModel); }
    }

    public LastDaySettingsViewModel LastDaySettings
    {
        get { return (LastDaySettingsViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<LastDaySettingsController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        LastDaySettingsViewModel settings = (LastDaySettingsViewModel)viewModel;
        // Only CandidateViewModel instances are kept; an unset view or another model type leaves
        // Player or AI null.
        settings.Player = this._Player == null ? null : this._Player.ViewModelObject as CandidateViewModel;
        settings.AI = this._AI == null ? null : this._AI.ViewModelObject as CandidateViewModel;
    }

    /// <summary>
    /// Neither command takes an argument, and nothing here makes StartElection run before
    /// TallyVotes.
    /// </summary>
    public virtual void ExecuteStartElection()
    {
        this.ExecuteCommand(LastDaySettings.StartElection);
    }

    public virtual void ExecuteTallyVotes()
    {
        this.ExecuteCommand(LastDaySettings.TallyVotes);
    }
}
