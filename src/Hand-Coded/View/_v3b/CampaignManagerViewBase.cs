
/// <summary>
/// Connects a campaign-manager view to a CampaignManagerViewModel built through a
/// CampaignManagerController from the game container. InitializeViewModel copies the day counters,
/// the tutorial flag and the models of the two candidate views into the new model. The Execute
/// methods send day, reset, tutorial and campaign-length actions on as commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class CampaignManagerViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _DayCount;

    /// <summary>
    /// Both candidate slots take views, and only their CandidateViewModel is passed on. An unset
    /// slot, or a view holding another model type, leaves that candidate null.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _Human;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _AI;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _TotalDays;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _IsTutorialMode;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(CampaignManagerViewModel); }
    }

    public CampaignManagerViewModel CampaignManager
    {
        get { return (CampaignManagerViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<CampaignManagerController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        CampaignManagerViewModel manager = (CampaignManagerViewModel)viewModel;
        manager.DayCount = this._DayCount;
        manager.Human = this._Human == null ? null : this._Human.ViewModelObject as CandidateViewModel;
        manager.AI = this._AI == null ? null : this._AI.ViewModelObject as CandidateViewModel;
        manager.TotalDays = this._TotalDays;
        manager.IsTutorialMode = this._IsTutorialMode;
    }

    public virtual void ExecuteEndDay()
    {
        this.ExecuteCommand(CampaignManager.EndDay);
    }

    public virtual void ExecuteGoToLastDay()
    {
        this.ExecuteCommand(CampaignManager.GoToLastDay);
    }

    public virtual void ExecuteReset()
    {
        this.ExecuteCommand(CampaignManager.Reset);
    }

    /// <summary>
    /// The bool and int commands carry their argument with the command; the other three commands
    /// send none.
    /// </summary>
    public virtual void ExecuteSetTutorialMode(bool arg)
    {
        this.ExecuteCommand(CampaignManager.SetTutorialMode, arg);
    }

    public virtual void ExecuteSetCampaignDays(int arg)
    {
        this.ExecuteCommand(CampaignManager.SetCampaignDays, arg);
    }
}
