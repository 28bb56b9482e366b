/*
 * Abstract controller for district view models. CreateEmpty makes a DistrictViewModel bound to
 * this controller, CreateDistrict casts the inherited Create result, and Initialize forwards to
 * the abstract InitializeDistrict. It marks twenty-one controllers for injection, more than any
 * other base here, so subclasses can reach campaign, sortie, bribe, blockade, reputation, patron
 * and other logic. Prepare, ResetOnEndTurn, Clear, the two acquisition hooks and
 * CheckForNotifications are empty and act only when overridden.
 */
using UnityEngine;

public abstract class DistrictControllerBase : Controller
{
    /// <summary>
    /// None of the injected properties is assigned in this class. Each stays null until something
    /// sets it, so subclass code that runs before injection must not use them.
    /// </summary>
    [Inject]
    public CandidatesManagerController CandidatesManagerController { get; set; }

    [Inject]
    public CampaignController CampaignController { get; set; }

    [Inject]
    public SortieController SortieController { get; set; }

    [Inject]
    public DistrictSelectionManagerController DistrictSelectionManagerController { get; set; }

    [Inject]
    public BribeController BribeController { get; set; }

    [Inject]
    public LastDaySettingsController LastDaySettingsController { get; set; }

    [Inject]
    public BlockadeController BlockadeController { get; set; }

    [Inject]
    public StaffActionController StaffActionController { get; set; }

    [Inject]
    public DistrictsManagerController DistrictsManagerController { get; set; }

    [Inject]
    public ReputationDecayController ReputationDecayController { get; set; }

    [Inject]
    public ConcernController ConcernController { get; set; }

    [Inject]
    public ReputationController ReputationController { get; set; }

    [Inject]
    public LastDayActionController LastDayActionController { get; set; }

    [Inject]
    public PatronController PatronController { get; set; }

    [Inject]
    public CandidateBonusController CandidateBonusController { get; set; }

    [Inject]
    public ScandalController ScandalController { get; set; }

    [Inject]
    public PenaltyController PenaltyController { get; set; }

    [Inject]
    public FundsController FundsController { get; set; }

    [Inject]
    public ActionCountController ActionCountController { get; set; }

    [Inject]
    public VisitController VisitController { get; set; }

    [Inject]
    public CandidateController CandidateController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new DistrictViewModel(this);
        return result;
    }

    public virtual DistrictViewModel CreateDistrict()
    {
        return (DistrictViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeDistrict((DistrictViewModel)viewModel);
    }

    public abstract void InitializeDistrict(DistrictViewModel district);

    public virtual void Prepare(DistrictViewModel district)
    {
    }

    public virtual void ResetOnEndTurn(DistrictViewModel district, CandidateViewModel arg)
    {
    }

    public virtual void Clear(DistrictViewModel district)
    {
    }

    /// <summary>
    /// ProcessAcquisition and ProcessFullyOwnedAcquisition each take a string argument. Both are
    /// empty, so the base handles the two cases no differently.
    /// </summary>
    public virtual void ProcessAcquisition(DistrictViewModel district, string arg)
    {
    }

    public virtual void ProcessFullyOwnedAcquisition(DistrictViewModel district, string arg)
    {
    }

    public virtual void CheckForNotifications(DistrictViewModel district)
    {
    }
}
