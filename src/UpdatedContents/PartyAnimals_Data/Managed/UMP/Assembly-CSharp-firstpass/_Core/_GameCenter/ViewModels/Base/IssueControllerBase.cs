/*
 * Abstract controller for issue view models. CreateEmpty builds an IssueViewModel, CreateIssue
 * casts the inherited Create result, and Initialize forwards to the abstract InitializeIssue. The
 * candidate and model center controllers are injected for subclasses.
 */
using UnityEngine;

public abstract class IssueControllerBase : Controller
{
    [Inject]
    public CandidateController CandidateController { get; set; }

    [Inject]
    public ModelCenterController ModelCenterController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new IssueViewModel(this);
        return result;
    }

    public virtual IssueViewModel CreateIssue()
    {
        return (IssueViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeIssue((IssueViewModel)viewModel);
    }

    public abstract void InitializeIssue(IssueViewModel issue);
}
