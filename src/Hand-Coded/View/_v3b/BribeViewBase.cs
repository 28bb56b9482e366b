
/// <summary>
/// Binds a bribe view to a BribeViewModel. CreateModel gets the model through a BribeController
/// taken from the game container. InitializeViewModel then seeds the model from the serialized
/// fields below, and the Execute methods send user actions to the model as commands. The fields are
/// public, so Unity serializes them, and HideInInspector keeps them out of the default Inspector.
/// Their values reach the model only when InitializeViewModel runs.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class BribeViewBase : ViewBase
{
    #region View Model Properties

    /// <summary>
    /// Holds another view rather than a model. InitializeViewModel reads that view's model and
    /// keeps it only if it is a StaffViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _Staff;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _District;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Chance;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Successful;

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
        get { return typeof(BribeViewModel); }
    }

    public BribeViewModel Bribe
    {
        // A direct cast: it returns null when no model is attached, and it throws
        // InvalidCastException if the attached model is not a BribeViewModel. Every Execute method
        // below reads the model through this property.
        get { return (BribeViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<BribeController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        BribeViewModel bribe = (BribeViewModel)viewModel;
        // The view is checked for null first, because reading ViewModelObject through a null
        // reference would throw. The as-cast then turns a model of the wrong type into null
        // instead of failing.
        bribe.Staff = this._Staff == null ? null : this._Staff.ViewModelObject as StaffViewModel;
        bribe.District = this._District == null ? null : this._District.ViewModelObject as DistrictViewModel;
        bribe.Budget = this._Budget;
        bribe.Chance = this._Chance;
        bribe.Successful = this._Successful;
        bribe.ReputationChange = this._ReputationChange;
        bribe.MinReputationChange = this._MinReputationChange;
        bribe.MaxReputationChange = this._MaxReputationChange;
        bribe.Logistics = this._Logistics;
    }

    public virtual void ExecuteSetStaff(StaffViewModel staff)
    {
        this.ExecuteCommand(Bribe.SetStaff, staff);
    }

    public virtual void ExecuteSetDistrict(DistrictViewModel district)
    {
        this.ExecuteCommand(Bribe.SetDistrict, district);
    }

    public virtual void ExecuteSetBudget(int arg)
    {
        this.ExecuteCommand(Bribe.SetBudget, arg);
    }

    public virtual void ExecuteDoBribe()
    {
        this.ExecuteCommand(Bribe.DoBribe);
    }

    public virtual void ExecuteClear()
    {
        this.ExecuteCommand(Bribe.Clear);
    }
}
