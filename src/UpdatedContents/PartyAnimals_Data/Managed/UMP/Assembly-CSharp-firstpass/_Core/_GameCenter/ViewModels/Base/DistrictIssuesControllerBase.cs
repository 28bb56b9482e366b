/*
 * Abstract controller for DistrictIssuesViewModel, with no injected dependencies. CreateEmpty
 * builds the view model, CreateDistrictIssues casts the inherited Create result, and Initialize
 * forwards to the abstract InitializeDistrictIssues.
 */
using UnityEngine;

public abstract class DistrictIssuesControllerBase : Controller
{
    public override ViewModel CreateEmpty()
    {
        ViewModel result = new DistrictIssuesViewModel(this);
        return result;
    }

    public virtual DistrictIssuesViewModel CreateDistrictIssues()
    {
        return (DistrictIssuesViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeDistrictIssues((DistrictIssuesViewModel)viewModel);
    }

    public abstract void InitializeDistrictIssues(DistrictIssuesViewModel districtIssues);
}
