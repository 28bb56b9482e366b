
/// <summary>
/// Hooks a district selection view to a DistrictSelectionManagerViewModel obtained through a
/// DistrictSelectionManagerController from the game container. InitializeViewModel fills the
/// selected district and the model center from other views' models. The Execute methods send the
/// select, clear and show-info commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class DistrictSelectionManagerViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _SelectedDistrict;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _ModelCenter;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(DistrictSelectionManagerViewModel); }
    }

    public DistrictSelectionManagerViewModel DistrictSelectionManager
    {
        get { return (DistrictSelectionManagerViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<DistrictSelectionManagerController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        DistrictSelectionManagerViewModel manager = (DistrictSelectionManagerViewModel)viewModel;
        // Each reference comes from another view's model. If that view is unset or its model has
        // another type, the slot stays null, so the selection can start empty.
        manager.SelectedDistrict = this._SelectedDistrict == null ? null : this._SelectedDistrict.ViewModelObject as DistrictViewModel;
        manager.ModelCenter = this._ModelCenter == null ? null : this._ModelCenter.ViewModelObject as ModelCenterViewModel;
    }

    /// <summary>
    /// Passes the district as the command argument; ClearSelectedDistrict and ShowDistrictInfo send
    /// no argument.
    /// </summary>
    public virtual void ExecuteSelectDistrict(DistrictViewModel district)
    {
        this.ExecuteCommand(DistrictSelectionManager.SelectDistrict, district);
    }

    public virtual void ExecuteClearSelectedDistrict()
    {
        this.ExecuteCommand(DistrictSelectionManager.ClearSelectedDistrict);
    }

    public virtual void ExecuteShowDistrictInfo()
    {
        this.ExecuteCommand(DistrictSelectionManager.ShowDistrictInfo);
    }
}
