/*
 * Abstract controller for candidate view models, built the same way as the other controller bases.
 * CreateEmpty makes a CandidateViewModel bound to this controller, CreateCandidate casts the
 * inherited Create result, and Initialize passes the view model on to the abstract
 * InitializeCandidate. Ten controllers are marked for injection for subclasses to use. The
 * command-point, bonus, issue and Clear methods are empty hooks that do nothing unless overridden.
 */
using UnityEngine;

public abstract class CandidateControllerBase : Controller
{
    [Inject]
    public DistrictController DistrictController { get; set; }

    [Inject]
    public CandidatesManagerController CandidatesManagerController { get; set; }

    [Inject]
    public CampaignManagerController CampaignManagerController { get; set; }

    [Inject]
    public LastDaySettingsController LastDaySettingsController { get; set; }

    [Inject]
    public EventsSystemController EventsSystemController { get; set; }

    [Inject]
    public ModelCenterController ModelCenterController { get; set; }

    [Inject]
    public StaffSelectionController StaffSelectionController { get; set; }

    [Inject]
    public StaffController StaffController { get; set; }

    [Inject]
    public IssueController IssueController { get; set; }

    [Inject]
    public CandidateBonusController CandidateBonusController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new CandidateViewModel(this);
        return result;
    }

    public virtual CandidateViewModel CreateCandidate()
    {
        return (CandidateViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        // Any other view model type makes this cast throw InvalidCastException.
        InitializeCandidate((CandidateViewModel)viewModel);
    }

    public abstract void InitializeCandidate(CandidateViewModel candidate);

    /// <summary>
    /// Spend, use, add and set command points are four separate hooks; the base gives none of them
    /// a meaning or links one to another.
    /// </summary>
    public virtual void SpendCommandPoints(CandidateViewModel candidate, StaffViewModel arg)
    {
    }

    public virtual void UseCommandPoints(CandidateViewModel candidate, int arg)
    {
    }

    public virtual void AddCommandPoints(CandidateViewModel candidate, int arg)
    {
    }

    public virtual void SetCommandPoints(CandidateViewModel candidate, int arg)
    {
    }

    public virtual void AddBonus(CandidateViewModel candidate, CandidateBonusViewModel arg)
    {
    }

    public virtual void AddIssue(CandidateViewModel candidate, IssueViewModel arg)
    {
    }

    public virtual void Clear(CandidateViewModel candidate)
    {
    }
}
