
/// <summary>
/// Provides an IssueViewModel through an IssueController from the game container and copies its
/// name and value from the serialized fields. This view has no commands.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class IssueViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Name;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Value;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(IssueViewModel); }
    }

    public IssueViewModel Issue
    {
        // A direct cast, so an attached model that is not an IssueViewModel throws
        // InvalidCastException.
        get { return (IssueViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<IssueController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        IssueViewModel issue = (IssueViewModel)viewModel;
        issue.Name = this._Name;
        issue.Value = this._Value;
    }
}
