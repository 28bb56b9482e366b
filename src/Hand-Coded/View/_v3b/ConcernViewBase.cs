
/// <summary>
/// Supplies a ConcernViewModel through a ConcernController from the game container.
/// InitializeViewModel seeds its name, current value and previous value from the serialized fields.
/// This view exposes no commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class ConcernViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Name;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Value;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _PreviousValue;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(ConcernViewModel); }
    }

    public ConcernViewModel Concern
    {
        // Casts the attached model directly, so a model of another type throws
        // InvalidCastException.
        get { return (ConcernViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<ConcernController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        ConcernViewModel concern = (ConcernViewModel)viewModel;
        concern.Name = this._Name;
        concern.Value = this._Value;
        concern.PreviousValue = this._PreviousValue;
    }
}
