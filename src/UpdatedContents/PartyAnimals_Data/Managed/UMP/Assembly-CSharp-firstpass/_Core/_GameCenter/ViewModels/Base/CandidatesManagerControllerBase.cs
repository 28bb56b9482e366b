/*
 * Abstract controller for the candidates manager view model. CreateEmpty makes a
 * CandidatesManagerViewModel bound to this controller, CreateCandidatesManager casts the inherited
 * Create result, and Initialize forwards to the abstract InitializeCandidatesManager. Seven
 * injected controllers, among them the candidate, staff, district and campaign manager
 * controllers, are available to subclasses. Every other method is an empty virtual hook for turn
 * switching, day end, salary, command points, and setup of the player and of a candidate being set
 * up. None of these hooks changes state unless a subclass overrides it.
 */
using UnityEngine;

public abstract class CandidatesManagerControllerBase : Controller
{
    [Inject]
    public ModelCenterController ModelCenterController { get; set; }

    [Inject]
    public StaffSelectionController StaffSelectionController { get; set; }

    [Inject]
    public CandidateController CandidateController { get; set; }

    [Inject]
    public CampaignManagerController CampaignManagerController { get; set; }

    [Inject]
    public DistrictController DistrictController { get; set; }

    [Inject]
    public CandidateBonusController CandidateBonusController { get; set; }

    [Inject]
    public StaffController StaffController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new CandidatesManagerViewModel(this);
        return result;
    }

    public virtual CandidatesManagerViewModel CreateCandidatesManager()
    {
        // Throws InvalidCastException if Create returns another view model type.
        return (CandidatesManagerViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        // Initialize accepts the general ViewModel type, so a wrong type fails only here at run
        // time, not at compile time.
        InitializeCandidatesManager((CandidatesManagerViewModel)viewModel);
    }

    public abstract void InitializeCandidatesManager(CandidatesManagerViewModel candidatesManager);

    public virtual void InitializeCandidates(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void SwitchTurn(CandidatesManagerViewModel candidatesManager)
    {
    }

    /// <summary>
    /// InitialSwitchTurn and SwitchTurn are separate hooks, and this class calls neither of them.
    /// Any order between them is set by callers and overrides.
    /// </summary>
    public virtual void InitialSwitchTurn(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void ResolveDistrictCaptureEffects(CandidatesManagerViewModel candidatesManager, DistrictViewModel arg)
    {
    }

    public virtual void SetPlayerCandidateName(CandidatesManagerViewModel candidatesManager, string arg)
    {
    }

    public virtual void SetPlayerCharacterId(CandidatesManagerViewModel candidatesManager, string arg)
    {
    }

    public virtual void SetCandidate1UniqueAction(CandidatesManagerViewModel candidatesManager, string arg)
    {
    }

    public virtual void SetCandidate1StartingFunds(CandidatesManagerViewModel candidatesManager, int arg)
    {
    }

    /// <summary>
    /// ClearCandidate1Bonus and AddCandidate1Bonus are paired, like the setup bonus and trait hooks
    /// below. The base keeps no list, so any clearing or adding happens only in an override.
    /// </summary>
    public virtual void ClearCandidate1Bonus(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void AddCandidate1Bonus(CandidatesManagerViewModel candidatesManager, CandidateBonusViewModel arg)
    {
    }

    public virtual void AssignCommandPoints(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void EndDay(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void Reset(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void RunStartOfTurnProcesses(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void MarkAllStaffAsUnpaid(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void PaySalary(CandidatesManagerViewModel candidatesManager, StaffViewModel arg)
    {
    }

    public virtual void ConsumeAction(CandidatesManagerViewModel candidatesManager, StaffViewModel arg)
    {
    }

    /// <summary>
    /// The CandidateForSetup hooks from here on receive the candidate either as an object or as
    /// separate string and int values. The base stores none of them.
    /// </summary>
    public virtual void SetCandidateForSetup(CandidatesManagerViewModel candidatesManager, CandidateViewModel arg)
    {
    }

    public virtual void SetCandidateForSetupUniqueAction(CandidatesManagerViewModel candidatesManager, string arg)
    {
    }

    public virtual void ClearCandidateForSetupBonuses(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void AddCandidateForSetupBonus(CandidatesManagerViewModel candidatesManager, CandidateBonusViewModel arg)
    {
    }

    public virtual void SetCandidateForSetupStartingFunds(CandidatesManagerViewModel candidatesManager, int arg)
    {
    }

    public virtual void SetCandidateForSetupStage(CandidatesManagerViewModel candidatesManager, int arg)
    {
    }

    public virtual void ClearCandidateForSetupTraits(CandidatesManagerViewModel candidatesManager)
    {
    }

    public virtual void AddCandidateForSetupTrait(CandidatesManagerViewModel candidatesManager, string arg)
    {
    }
}
