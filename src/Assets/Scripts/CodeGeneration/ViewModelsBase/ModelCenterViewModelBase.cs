/*
 * Holds the bindable setup state of a game: references to the candidates and districts managers,
 * opponent type and action, difficulty, campaign id, a SetupMode, and collections of opponent
 * traits and staff types. Bind creates every property, but neither collection is hooked to a
 * change method. Most of the class is command fields for setup steps, each typed with
 * ModelCenterViewModel as the sender.
 */
using UnityEngine;


[DiagramInfoAttribute ("PartyAnimals")]
public class ModelCenterViewModelBase : ViewModel {
    #region Properties

    

    public P<CandidatesManagerViewModel> _CandidatesManagerProperty;
    public P<DistrictsManagerViewModel> _DistrictsManagerProperty;
    public P<string> _OpponentTypeProperty;
    public P<string> _OpponentActionProperty;
    public P<string> _DifficultyProperty;
    public P<string> _CampaignIdProperty;
    /// <summary>
    /// SetupMode is the one enum-typed property here; the _SetSetupMode command carries a SetupMode
    /// argument of the same type.
    /// </summary>
    public P<SetupMode> _SetupModeProperty;
    /// <summary>
    /// These two collections get no CollectionChanged subscription in Bind, so changes to them
    /// reach no hook in this class.
    /// </summary>
    public ModelCollection<string> _OpponentTraitsProperty;
    public ModelCollection<StaffType> _OpponentStaffTypesProperty;

    #endregion

    #region Constructors

    public ModelCenterViewModelBase (
        ModelCenterControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public ModelCenterViewModelBase () {
    }

    public override void Bind () {
        base.Bind ();

        _CandidatesManagerProperty = new P<CandidatesManagerViewModel> (this, "CandidatesManager");
        _DistrictsManagerProperty = new P<DistrictsManagerViewModel> (this, "DistrictsManager");
        _OpponentTypeProperty = new P<string> (this, "OpponentType");
        _OpponentActionProperty = new P<string> (this, "OpponentAction");
        _DifficultyProperty = new P<string> (this, "Difficulty");
        _CampaignIdProperty = new P<string> (this, "CampaignId");
        _SetupModeProperty = new P<SetupMode> (this, "SetupMode");
        _OpponentTraitsProperty = new ModelCollection<string> (this, "OpponentTraits");
        _OpponentStaffTypesProperty = new ModelCollection<StaffType> (this, "OpponentStaffTypes");
    }

    #endregion

    #region Commands

    /// <summary>
    /// String-argument commands such as this one, _SetCandidate1StartingDistrict, _SetOpponentType
    /// and _SetDifficulty take their value as a string alongside the sending ModelCenterViewModel.
    /// </summary>
    protected CommandWithSenderAndArgument<ModelCenterViewModel, string> _SetSelectedDistrictSet;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, string> _SetCandidate1StartingDistrict;
    /// <summary>
    /// Issue commands come in pairs: an Add taking an IssueViewModel and a Change taking
    /// ChangeIssueData, once for Candidate1 and once for the candidate for setup.
    /// </summary>
    protected CommandWithSenderAndArgument<ModelCenterViewModel, IssueViewModel> _AddCandidate1Issue;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, ChangeIssueData> _ChangeCandidate1Issue;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, CandidateViewModel> _SetupCandidateStaff;
    /// <summary>
    /// From here the commands mostly take no argument beyond the sender, and name individual setup
    /// steps such as opponent setup, district preparation, bonus resolution and FinalizeSetup.
    /// </summary>
    protected CommandWithSender<ModelCenterViewModel> _SetupOpponent;
    protected CommandWithSender<ModelCenterViewModel> _SetupOpponentBonuses;
    protected CommandWithSender<ModelCenterViewModel> _SetupCandidatesStartingDistrict;
    protected CommandWithSender<ModelCenterViewModel> _MoveAllStaffToStartingDistrict;
    protected CommandWithSender<ModelCenterViewModel> _PrepareDistrictsReputation;
    protected CommandWithSender<ModelCenterViewModel> _PrepareDistrictsScandal;
    protected CommandWithSender<ModelCenterViewModel> _ResolveStartingBonuses;
    protected CommandWithSender<ModelCenterViewModel> _PrepareDistrictFunds;
    protected CommandWithSender<ModelCenterViewModel> _Reset;
    protected CommandWithSender<ModelCenterViewModel> _SetupRandomStaff;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, string> _SetOpponentType;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, string> _SetDifficulty;
    protected CommandWithSender<ModelCenterViewModel> _RandomizeCandidate1Bonuses;
    protected CommandWithSender<ModelCenterViewModel> _FinalizeSetup;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, string> _SetCandidateForSetupStartingDistrict;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, IssueViewModel> _AddCandidateForSetupIssue;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, ChangeIssueData> _ChangeCandidateForSetupIssue;
    protected CommandWithSenderAndArgument<ModelCenterViewModel, SetupMode> _SetSetupMode;

    #endregion

    #region Alerts


    #endregion
}
