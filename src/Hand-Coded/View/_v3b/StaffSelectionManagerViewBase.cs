
/// <summary>
/// Binds a staff selection view to a StaffSelectionManagerViewModel from a
/// StaffSelectionManagerController in the game container. It seeds the selected staff from another
/// view's model and sends the selection commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class StaffSelectionManagerViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _SelectedStaff;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(StaffSelectionManagerViewModel); }
    }

    public StaffSelectionManagerViewModel StaffSelectionManager
    {
        get { return (StaffSelectionManagerViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<StaffSelectionManagerController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        StaffSelectionManagerViewModel manager = (StaffSelectionManagerViewModel)viewModel;
        // The selected staff starts null when the view is unset or holds a model other than a
        // StaffViewModel.
        manager.SelectedStaff = this._SelectedStaff == null ? null : this._SelectedStaff.ViewModelObject as StaffViewModel;
    }

    public virtual void ExecuteSelectStaff(StaffViewModel staff)
    {
        this.ExecuteCommand(StaffSelectionManager.SelectStaff, staff);
    }

    public virtual void ExecuteSelectDefaultStaff()
    {
        this.ExecuteCommand(StaffSelectionManager.SelectDefaultStaff);
    }

    /// <summary>
    /// Sends the same kind of staff argument as ExecuteSelectStaff, but through the separate
    /// SelectStaffSilently command. How the two differ is decided by the model's commands.
    /// </summary>
    public virtual void ExecuteSelectStaffSilently(StaffViewModel staff)
    {
        this.ExecuteCommand(StaffSelectionManager.SelectStaffSilently, staff);
    }
}
