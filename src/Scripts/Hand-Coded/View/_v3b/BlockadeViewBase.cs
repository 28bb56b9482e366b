
/// <summary>
/// Ties a blockade view to a BlockadeViewModel obtained through a BlockadeController from the game
/// container. InitializeViewModel takes staff and district from other views' models and copies the
/// budget, turn count and logistics. The Execute methods send the staff, district, budget and
/// turn-count settings, plus Clear and DoBlockade, as commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class BlockadeViewBase : ViewBase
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
    public int _Budget;

    /// <summary>
    /// Copied as is into NumberOfTurns; zero or negative values are not rejected here.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _NumberOfTurns;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Logistics;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(BlockadeViewModel); }
    }

    public BlockadeViewModel Blockade
    {
        get { return (BlockadeViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<BlockadeController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        BlockadeViewModel blockade = (BlockadeViewModel)viewModel;
        // The null check avoids reading ViewModelObject from a missing view, and the as-cast
        // yields null for a model of another type.
        blockade.Staff = this._Staff == null ? null : this._Staff.ViewModelObject as StaffViewModel;
        blockade.District = this._District == null ? null : this._District.ViewModelObject as DistrictViewModel;
        blockade.Budget = this._Budget;
        blockade.NumberOfTurns = this._NumberOfTurns;
        blockade.Logistics = this._Logistics;
    }

    public virtual void ExecuteSetStaff(StaffViewModel staff)
    {
        this.ExecuteCommand(Blockade.SetStaff, staff);
    }

    public virtual void ExecuteSetDistrict(DistrictViewModel district)
    {
        this.ExecuteCommand(Blockade.SetDistrict, district);
    }

    public virtual void ExecuteSetBudget(int arg)
    {
        this.ExecuteCommand(Blockade.SetBudget, arg);
    }

    public virtual void ExecuteSetNumberOfTurns(int arg)
    {
        this.ExecuteCommand(Blockade.SetNumberOfTurns, arg);
    }

    public virtual void ExecuteClear()
    {
        this.ExecuteCommand(Blockade.Clear);
    }

    /// <summary>
    /// Sends the command with whatever settings the model already holds; nothing here checks that
    /// staff or district were set.
    /// </summary>
    public virtual void ExecuteDoBlockade()
    {
        this.ExecuteCommand(Blockade.DoBlockade);
    }
}
