
/// <summary>
/// Extends the staff-action view with gift settings, for a GiftViewModel supplied by a
/// GiftController from the game container. Staff, district and logistics come from the base class,
/// which keeps its own SetStaff, SetDistrict and Clear methods. This class adds budget, chance,
/// relationship change, outcome and patron type, plus the DoGift, SetBudget and SetPatronType
/// commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class GiftViewBase : StaffActionViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Chance;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _RelationshipChange;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Successful;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public PatronType _PatronType;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(GiftViewModel); }
    }

    public GiftViewModel Gift
    {
        get { return (GiftViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<GiftController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Runs first so that the inherited staff, district and logistics values are set. The base
        // casts the same object to StaffActionViewModel, so the gift model must also be of that
        // type or the call throws.
        base.InitializeViewModel(viewModel);
        GiftViewModel gift = (GiftViewModel)viewModel;
        gift.Budget = this._Budget;
        gift.Chance = this._Chance;
        gift.RelationshipChange = this._RelationshipChange;
        gift.Successful = this._Successful;
        gift.PatronType = this._PatronType;
    }

    public virtual void ExecuteDoGift()
    {
        this.ExecuteCommand(Gift.DoGift);
    }

    public virtual void ExecuteSetBudget(int arg)
    {
        this.ExecuteCommand(Gift.SetBudget, arg);
    }

    public virtual void ExecuteSetPatronType(PatronType arg)
    {
        this.ExecuteCommand(Gift.SetPatronType, arg);
    }
}
