
/// <summary>
/// Backs a last-day action view with a LastDayActionViewModel from a LastDayActionController in the
/// game container. InitializeViewModel copies the candidate name, action type, budget and district
/// name as plain values, with no links to other views. ExecuteReady sends the model's Ready
/// command.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class LastDayActionViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _CandidateName;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public LastDayActionType _Type;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _DistrictName;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(LastDayActionViewModel); }
    }

    public LastDayActionViewModel LastDayAction
    {
        get { return (LastDayActionViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<LastDayActionController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        LastDayActionViewModel action = (LastDayActionViewModel)viewModel;
        action.CandidateName = this._CandidateName;
        action.Type = this._Type;
        action.Budget = this._Budget;
        action.DistrictName = this._DistrictName;
    }

    /// <summary>
    /// Goes through the LastDayAction property, which casts the attached model, so it throws
    /// InvalidCastException if a different model type is attached.
    /// </summary>
    public virtual void ExecuteReady()
    {
        this.ExecuteCommand(LastDayAction.Ready);
    }
}
