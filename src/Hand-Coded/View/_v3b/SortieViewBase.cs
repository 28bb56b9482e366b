
/// <summary>
/// Connects a sortie view to a SortieViewModel obtained through a SortieController from the game
/// container. InitializeViewModel seeds the model from serialized fields: staff and district come
/// from other views' models, and concern, budget, outcome, reputation range and logistics are
/// copied as values. The Execute methods send the staff, district, concern and budget settings as
/// commands. DoSortie and Clear are sent without arguments.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class SortieViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _Staff;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _District;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Concern;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Successful;

    /// <summary>
    /// The reputation change and its minimum and maximum are copied independently. Nothing here
    /// checks that the minimum is not above the maximum.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _ReputationChange;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _MinReputationChange;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _MaxReputationChange;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Logistics;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(SortieViewModel); }
    }

    public SortieViewModel Sortie
    {
        // Throws InvalidCastException when the attached model is not a SortieViewModel.
        get { return (SortieViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<SortieController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        SortieViewModel sortie = (SortieViewModel)viewModel;
        // A view that is unset, or whose model is not a StaffViewModel, leaves Staff null;
        // District follows the same rule.
        sortie.Staff = this._Staff == null ? null : this._Staff.ViewModelObject as StaffViewModel;
        sortie.District = this._District == null ? null : this._District.ViewModelObject as DistrictViewModel;
        sortie.Concern = this._Concern;
        sortie.Budget = this._Budget;
        sortie.Successful = this._Successful;
        sortie.ReputationChange = this._ReputationChange;
        sortie.MinReputationChange = this._MinReputationChange;
        sortie.MaxReputationChange = this._MaxReputationChange;
        sortie.Logistics = this._Logistics;
    }

    public virtual void ExecuteSetStaff(StaffViewModel staff)
    {
        this.ExecuteCommand(Sortie.SetStaff, staff);
    }

    public virtual void ExecuteSetDistrict(DistrictViewModel district)
    {
        this.ExecuteCommand(Sortie.SetDistrict, district);
    }

    public virtual void ExecuteSetConcern(string arg)
    {
        this.ExecuteCommand(Sortie.SetConcern, arg);
    }

    /// <summary>
    /// The int is passed on unchanged, with no bounds check here.
    /// </summary>
    public virtual void ExecuteSetBudget(int arg)
    {
        this.ExecuteCommand(Sortie.SetBudget, arg);
    }

    public virtual void ExecuteDoSortie()
    {
        this.ExecuteCommand(Sortie.DoSortie);
    }

    public virtual void ExecuteClear()
    {
        this.ExecuteCommand(Sortie.Clear);
    }
}
