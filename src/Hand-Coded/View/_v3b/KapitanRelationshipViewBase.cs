
/// <summary>
/// Provides a KapitanRelationshipViewModel through a KapitanRelationshipController from the game
/// container. InitializeViewModel copies the current value, candidate name and previous value into
/// the model. This view has no commands to send.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class KapitanRelationshipViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Value;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _CandidateName;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _PreviousValue;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(KapitanRelationshipViewModel); }
    }

    /// <summary>
    /// Gives read-write access to the attached model. The getter casts directly, so a wrong model
    /// type throws.
    /// </summary>
    public KapitanRelationshipViewModel KapitanRelationship
    {
        get { return (KapitanRelationshipViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<KapitanRelationshipController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        KapitanRelationshipViewModel relationship = (KapitanRelationshipViewModel)viewModel;
        // Value and PreviousValue are copied as given, with no range or ordering check between
        // them.
        relationship.Value = this._Value;
        relationship.CandidateName = this._CandidateName;
        relationship.PreviousValue = this._PreviousValue;
    }
}
