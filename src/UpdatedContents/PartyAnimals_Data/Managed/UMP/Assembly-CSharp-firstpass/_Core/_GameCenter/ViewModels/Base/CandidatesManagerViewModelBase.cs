/*
 * Holds the state of the whole set of candidates: a current candidate, a candidate in setup, a
 * campaign manager and two candidate collections. It also declares 25 commands whose sender is
 * this manager. Bind creates every field and hooks both collections to empty virtual handlers that
 * a subclass can override. The commands are never assigned here.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class CandidatesManagerViewModelBase : ViewModel
{
    public CandidatesManagerViewModelBase(
        CandidatesManagerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public CandidatesManagerViewModelBase() { }

    /// <summary>
    /// CurrentCandidate and CandidateForSetup are separate slots, so they can hold different
    /// candidates.
    /// </summary>
    public P<CandidateViewModel> _CurrentCandidateProperty;
    public P<CampaignManagerViewModel> _CampaignManagerProperty;
    public P<CandidateViewModel> _CandidateForSetupProperty;
    /// <summary>
    /// Candidates and LoadedCandidates are separate collections of the same type, and nothing here
    /// links them.
    /// </summary>
    public ModelCollection<CandidateViewModel> _CandidatesProperty;
    public ModelCollection<CandidateViewModel> _LoadedCandidatesProperty;

    public override void Bind()
    {
        base.Bind();
        // The property names are the field names without the underscore and the Property suffix.
        _CurrentCandidateProperty = new P<CandidateViewModel>(this, "CurrentCandidate");
        _CampaignManagerProperty = new P<CampaignManagerViewModel>(this, "CampaignManager");
        _CandidateForSetupProperty = new P<CandidateViewModel>(this, "CandidateForSetup");
        _CandidatesProperty = new ModelCollection<CandidateViewModel>(this, "Candidates");
        // Both collections get their hook right after they are created, so every later change
        // calls the matching virtual method.
        _CandidatesProperty.CollectionChanged += CandidatesCollectionChanged;
        _LoadedCandidatesProperty = new ModelCollection<CandidateViewModel>(this, "LoadedCandidates");
        _LoadedCandidatesProperty.CollectionChanged += LoadedCandidatesCollectionChanged;
    }

    protected virtual void CandidatesCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void LoadedCandidatesCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    /// <summary>
    /// Commands with only a sender carry no data; the others carry one argument of the type that
    /// follows the sender type, such as a district or a staff member.
    /// </summary>
    protected CommandWithSender<CandidatesManagerViewModel> _InitializeCandidates;
    protected CommandWithSender<CandidatesManagerViewModel> _SwitchTurn;
    protected CommandWithSender<CandidatesManagerViewModel> _InitialSwitchTurn;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, DistrictViewModel> _ResolveDistrictCaptureEffects;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, string> _SetPlayerCandidateName;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, string> _SetPlayerCharacterId;
    /// <summary>
    /// The Candidate1 commands for unique action, starting funds and bonuses have CandidateForSetup
    /// counterparts with the same argument types.
    /// </summary>
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, string> _SetCandidate1UniqueAction;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, int> _SetCandidate1StartingFunds;
    protected CommandWithSender<CandidatesManagerViewModel> _ClearCandidate1Bonus;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateBonusViewModel> _AddCandidate1Bonus;
    protected CommandWithSender<CandidatesManagerViewModel> _AssignCommandPoints;
    protected CommandWithSender<CandidatesManagerViewModel> _EndDay;
    protected CommandWithSender<CandidatesManagerViewModel> _Reset;
    protected CommandWithSender<CandidatesManagerViewModel> _RunStartOfTurnProcesses;
    protected CommandWithSender<CandidatesManagerViewModel> _MarkAllStaffAsUnpaid;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, StaffViewModel> _PaySalary;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, StaffViewModel> _ConsumeAction;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateViewModel> _SetCandidateForSetup;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, string> _SetCandidateForSetupUniqueAction;
    protected CommandWithSender<CandidatesManagerViewModel> _ClearCandidateForSetupBonuses;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateBonusViewModel> _AddCandidateForSetupBonus;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, int> _SetCandidateForSetupStartingFunds;
    /// <summary>
    /// Takes an int, matching the int SetupStage property of a candidate.
    /// </summary>
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, int> _SetCandidateForSetupStage;
    protected CommandWithSender<CandidatesManagerViewModel> _ClearCandidateForSetupTraits;
    protected CommandWithSenderAndArgument<CandidatesManagerViewModel, string> _AddCandidateForSetupTrait;
}
