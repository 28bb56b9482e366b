
/// <summary>
/// Serves as the shared base for staff actions, binding to a StaffActionViewModel from a
/// StaffActionController in the game container. InitializeViewModel fills staff and district from
/// other views' models and copies logistics. SetStaff, SetDistrict and Clear go to the model as
/// commands. Subclasses such as GiftViewBase override the model type and factory, and call this
/// InitializeViewModel first.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class StaffActionViewBase : ViewBase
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
    public int _Logistics;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(StaffActionViewModel); }
    }

    public StaffActionViewModel StaffAction
    {
        // Subclass models are read through this same cast, so they must be StaffActionViewModel
        // instances for the inherited Execute methods to work.
        get { return (StaffActionViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<StaffActionController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        StaffActionViewModel action = (StaffActionViewModel)viewModel;
        action.Staff = this._Staff == null ? null : this._Staff.ViewModelObject as StaffViewModel;
        action.District = this._District == null ? null : this._District.ViewModelObject as DistrictViewModel;
        action.Logistics = this._Logistics;
    }

    public virtual void ExecuteSetStaff(StaffViewModel staff)
    {
        this.ExecuteCommand(StaffAction.SetStaff, staff);
    }

    public virtual void ExecuteSetDistrict(DistrictViewModel district)
    {
        this.ExecuteCommand(StaffAction.SetDistrict, district);
    }

    public virtual void ExecuteClear()
    {
        this.ExecuteCommand(StaffAction.Clear);
    }
}
