/*
 * Holds a candidate's observable state as named properties and collections, and declares the
 * commands that take a candidate as sender. Every field stays null until Bind runs. Bind creates
 * each field and attaches change hooks to four of the five collections; the hooks are empty
 * virtual methods that a subclass can override. This class declares the commands with an argument
 * type each but never assigns them.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class CandidateViewModelBase : ViewModel
{
    /// <summary>
    /// Passes the controller and the initialize flag straight to the base constructor.
    /// </summary>
    public CandidateViewModelBase(
        CandidateControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public CandidateViewModelBase() { }

    /// <summary>
    /// The scalar state is text such as the name and character, whole-number counters such as money
    /// and command points, and one float multiplier.
    /// </summary>
    public P<string> _NameProperty;
    public P<string> _CharacterIdProperty;
    public P<string> _PlayerTypeProperty;
    public P<int> _StartingMoneyProperty;
    public P<int> _MoneyProperty;
    public P<int> _CommandPointsProperty;
    public P<string> _StartingDistrictProperty;
    public P<string> _UniqueActionProperty;
    public P<int> _ReplaceStaffCountProperty;
    public P<int> _CorruptionPointsProperty;
    public P<int> _ScandalousActionCountProperty;
    public P<float> _CorruptionMultiplierProperty;
    public P<int> _ExpendituresProperty;
    public P<int> _RaiseFundsAmountProperty;
    public P<int> _ScandalThresholdProperty;
    /// <summary>
    /// SetupStage is an int, so CandidateSetupStage values are stored as their numbers, for example
    /// 3 for PlatformSelection.
    /// </summary>
    public P<int> _SetupStageProperty;
    /// <summary>
    /// StaffList and StaffHistory are two separate collections of the same staff type.
    /// </summary>
    public ModelCollection<StaffViewModel> _StaffListProperty;
    public ModelCollection<IssueViewModel> _IssuesProperty;
    public ModelCollection<CandidateBonusViewModel> _BonusesProperty;
    public ModelCollection<StaffViewModel> _StaffHistoryProperty;
    public ModelCollection<string> _TraitsProperty;

    public override void Bind()
    {
        // The base binding runs first, and then the fields are created in declaration order.
        base.Bind();
        // Each name string is the field name without the leading underscore and the Property
        // suffix, so keep the two in step when renaming.
        _NameProperty = new P<string>(this, "Name");
        _CharacterIdProperty = new P<string>(this, "CharacterId");
        _PlayerTypeProperty = new P<string>(this, "PlayerType");
        _StartingMoneyProperty = new P<int>(this, "StartingMoney");
        _MoneyProperty = new P<int>(this, "Money");
        _CommandPointsProperty = new P<int>(this, "CommandPoints");
        _StartingDistrictProperty = new P<string>(this, "StartingDistrict");
        _UniqueActionProperty = new P<string>(this, "UniqueAction");
        _ReplaceStaffCountProperty = new P<int>(this, "ReplaceStaffCount");
        _CorruptionPointsProperty = new P<int>(this, "CorruptionPoints");
        _ScandalousActionCountProperty = new P<int>(this, "ScandalousActionCount");
        _CorruptionMultiplierProperty = new P<float>(this, "CorruptionMultiplier");
        _ExpendituresProperty = new P<int>(this, "Expenditures");
        _RaiseFundsAmountProperty = new P<int>(this, "RaiseFundsAmount");
        _ScandalThresholdProperty = new P<int>(this, "ScandalThreshold");
        _SetupStageProperty = new P<int>(this, "SetupStage");
        _StaffListProperty = new ModelCollection<StaffViewModel>(this, "StaffList");
        // Each hook is attached right after its collection is created, so every later change to
        // that collection reaches it.
        _StaffListProperty.CollectionChanged += StaffListCollectionChanged;
        _IssuesProperty = new ModelCollection<IssueViewModel>(this, "Issues");
        _IssuesProperty.CollectionChanged += IssuesCollectionChanged;
        _BonusesProperty = new ModelCollection<CandidateBonusViewModel>(this, "Bonuses");
        _BonusesProperty.CollectionChanged += BonusesCollectionChanged;
        _StaffHistoryProperty = new ModelCollection<StaffViewModel>(this, "StaffHistory");
        _StaffHistoryProperty.CollectionChanged += StaffHistoryCollectionChanged;
        // Traits gets no change hook, unlike the other four collections.
        _TraitsProperty = new ModelCollection<string>(this, "Traits");
    }

    /// <summary>
    /// Empty by default; an override receives the event arguments for each change to StaffList.
    /// </summary>
    protected virtual void StaffListCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void IssuesCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void BonusesCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void StaffHistoryCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    /// <summary>
    /// The command-point commands take an int, except SpendCommandPoints, which takes a staff
    /// member.
    /// </summary>
    protected CommandWithSenderAndArgument<CandidateViewModel, StaffViewModel> _SpendCommandPoints;
    protected CommandWithSenderAndArgument<CandidateViewModel, int> _UseCommandPoints;
    protected CommandWithSenderAndArgument<CandidateViewModel, int> _AddCommandPoints;
    protected CommandWithSenderAndArgument<CandidateViewModel, int> _SetCommandPoints;
    protected CommandWithSenderAndArgument<CandidateViewModel, CandidateBonusViewModel> _AddBonus;
    protected CommandWithSenderAndArgument<CandidateViewModel, IssueViewModel> _AddIssue;
    /// <summary>
    /// Clear is the only command here that takes no argument besides its sender.
    /// </summary>
    protected CommandWithSender<CandidateViewModel> _Clear;
}
