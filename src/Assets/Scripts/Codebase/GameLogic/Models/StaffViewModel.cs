// ReSharper disable once CheckNamespace

using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using Random = UnityEngine.Random;

/// <summary>
/// Base (abstract) representation of a StaffViewModelBase; distinct from ...Controller in that it is the
/// State class.  ViewModels, are referenced by their corresponding controllers to describe their current state.
/// ViewModels recursively contain other ViewModel references to form a graph that describes every detail 
/// of a StaffViewModelBase instance within the context of a game.
/// </summary>
public class StaffViewModel : StaffViewModelBase {

    /// <summary>
    /// Keys must match the text exactly, since the dictionary uses the default case-sensitive
    /// string comparer.
    /// </summary>
    private static readonly Dictionary<string, StaffType> STAFF_TYPE_MAP = new Dictionary<string, StaffType> {
        {"Candidate", StaffType.Candidate},
        {"Accountant", StaffType.Accountant},
        {"Security", StaffType.Security},
        {"Thug", StaffType.Thug},
        {"Agent", StaffType.Agent},
        {"Lawyer", StaffType.Lawyer},
        {"Courier", StaffType.Courier},
        {"Reporter", StaffType.Reporter},
        {"Activist", StaffType.Activist},
        {"Preacher", StaffType.Preacher}
    };

    /// <summary>
    /// Lists eight types and leaves out both Candidate and Accountant.
    /// </summary>
    public static readonly StaffType[] NON_CANDIDATE_STAFF_TYPES = new[] {
        StaffType.Security, StaffType.Thug, StaffType.Agent, StaffType.Lawyer,
        StaffType.Courier, StaffType.Reporter, StaffType.Activist, StaffType.Preacher
    };

    #region constructors

    public StaffViewModel(StaffControllerBase controller, bool initialize = true)
        : base(controller, initialize) {
    }

    public StaffViewModel() {
    }

    #endregion

    /// <summary>
    /// All four conditions must hold. moveCount counts up from zero each turn, so maxMoveCount 2
    /// allows two moves before this returns false. Any positive DisableCount, TerrorCount or
    /// ActionTurnsCount blocks movement whatever the move count.
    /// </summary>
    public bool CanMove() {
        return (moveCount < maxMoveCount) && (DisableCount <= 0) && (TerrorCount <= 0) && (ActionTurnsCount <= 0);
    }

    /// <summary>
    /// Uses the same status gates as CanMove but checks actionCount. It does not check moveCount,
    /// even though ConsumeAction also spends a move.
    /// </summary>
    public bool CanExecuteActions() {
        return (actionCount < maxActionCount) && (DisableCount <= 0) && (TerrorCount <= 0) && (ActionTurnsCount <= 0);
    }

    /// <summary>
    /// Zeroes the per-turn counters and ticks DisableCount and ActionTurnsCount down by one, never
    /// below zero. TerrorCount is not ticked here; only UpdateEffectsByOpponent lowers it. For
    /// example, DisableCount 2 becomes 1 after one reset and 0 after the next, and only then can
    /// the staff move or act.
    /// </summary>
    public void ResetForTurn() {
        moveCount = 0;
        actionCount = 0;
        DisableCount -= 1;
        // A counter already at zero drops to -1 after the decrement, so clamp it back to zero.
        if (DisableCount < 0) {
            DisableCount = 0;
        }
        ActionTurnsCount -= 1;
        if (ActionTurnsCount < 0) {
            ActionTurnsCount = 0;
        }
    }

    /// <summary>
    /// Updates the effects affected by the opponent.
    /// </summary>
    public void UpdateEffectsByOpponent() {
        // The guard keeps TerrorCount at zero or above.
        if (TerrorCount > 0) {
            TerrorCount--;
        }
    }

    /// <summary>
    /// An action also spends a move, so after one action moveCount has risen by one as well.
    /// </summary>
    public void ConsumeAction() {
        actionCount++;
        ConsumeMove();
    }

    /// <summary>
    /// Adds to any turns already pending. For example, passing 2 keeps the staff blocked after the
    /// next ResetForTurn (2 to 1) and frees it after the one after that (1 to 0).
    /// </summary>
    public void ConsumeAction(int actionTurnsCount) {
        ConsumeAction();
        ActionTurnsCount += actionTurnsCount;
    }

    public void ConsumeMove() {
        moveCount++;
    }

    /// <summary>
    /// Derived only from the counter, so it turns false once UpdateEffectsByOpponent brings
    /// TerrorCount to zero.
    /// </summary>
    public override bool ComputeTerrorized() {
        return (TerrorCount > 0);
    }

    public override bool ComputeDisabled() {
        return (DisableCount > 0);
    }

    /// <summary>
    /// Needs a non-null ParentCandidate. The percentage applies to the base Salary only and is
    /// floored; the flat amount is added afterwards; the total is then divided by 5 and rounded up.
    /// For example, Salary 100 with rate 0.1 gives 100 + 10 = 110, plus an amount of 7 gives 117,
    /// and 117 / 5 = 23.4 becomes 24.
    /// </summary>
    public int DailySalary {
        get {
            var baseSalary = Salary;

            float percentSalaryModifier = CandidateBonusController.GetTotalBonusRate(ParentCandidate.Bonuses, Game.CandidateBonusType.STAFF_PERCENTAGE_SALARY_MODIFIER);
            baseSalary += Mathf.FloorToInt(percentSalaryModifier * baseSalary);

            baseSalary += CandidateBonusController.GetTotalBonusAmount(ParentCandidate.Bonuses, Game.CandidateBonusType.SALARY_MODIFIER);
            return Mathf.CeilToInt(baseSalary / 5.0f);
        }
    }

    public string LocalizedAbilityDescription {
        get {
            // The lookup key is the raw AbilityDescription with an "AbilityDescription/" prefix.
            return Game.LocalizationCenter.GetTranslation("AbilityDescription/" + AbilityDescription);
        }
    }

    /// <summary>
    /// Maps a String to the corresponding StaffType enum.
    /// </summary>
    /// <param name="staffTypeText"></param>
    /// <returns></returns>
    public static StaffType Convert(string staffTypeText) {
        // On a miss, TryGetValue overwrites this initial value with default(StaffType), the enum's
        // zero value, and that is returned after the assertion. A null staffTypeText makes
        // TryGetValue throw ArgumentNullException.
        StaffType type = StaffType.Candidate;
        if (STAFF_TYPE_MAP.TryGetValue(staffTypeText, out type)) {
            return type;
        }
        Assertion.Assert(false, "Can't convert to StaffType: " + staffTypeText);
        return type;
    }

    #region properties

    /// <summary>
    /// Each P&lt;T&gt; accessor exposes the observable holder, and the paired plain property reads
    /// and writes its Value.
    /// </summary>
    public virtual P<int> SalaryProperty {
        get {
            return _SalaryProperty;
        }
    }

    public virtual int Salary {
        get {
            return _SalaryProperty.Value;
        }
        set {
            _SalaryProperty.Value = value;
        }
    }

    public virtual P<bool> SalaryPaidProperty {
        get {
            return _SalaryPaidProperty;
        }
    }

    public virtual bool SalaryPaid {
        get {
            return _SalaryPaidProperty.Value;
        }
        set {
            _SalaryPaidProperty.Value = value;
        }
    }

    public virtual P<int> LoyaltyProperty {
        get {
            return _LoyaltyProperty;
        }
    }

    public virtual int Loyalty {
        get {
            return _LoyaltyProperty.Value;
        }
        set {
            _LoyaltyProperty.Value = value;
        }
    }

    public virtual P<StaffType> TypeProperty {
        get {
            return _TypeProperty;
        }
    }

    public virtual StaffType Type {
        get {
            return _TypeProperty.Value;
        }
        set {
            _TypeProperty.Value = value;
        }
    }

    public virtual P<string> NameProperty {
        get {
            return _NameProperty;
        }
    }

    public virtual string Name {
        get {
            return _NameProperty.Value;
        }
        set {
            _NameProperty.Value = value;
        }
    }

    public virtual P<string> CurrentDistrictProperty {
        get {
            return _CurrentDistrictProperty;
        }
    }

    public virtual string CurrentDistrict {
        get {
            return _CurrentDistrictProperty.Value;
        }
        set {
            _CurrentDistrictProperty.Value = value;
        }
    }

    public virtual P<string> AvatarProperty {
        get {
            return _AvatarProperty;
        }
    }

    public virtual string Avatar {
        get {
            return _AvatarProperty.Value;
        }
        set {
            _AvatarProperty.Value = value;
        }
    }

    public virtual P<int> moveCountProperty {
        get {
            return _moveCountProperty;
        }
    }

    public virtual int moveCount {
        get {
            return _moveCountProperty.Value;
        }
        set {
            _moveCountProperty.Value = value;
        }
    }

    public virtual P<int> actionCountProperty {
        get {
            return _actionCountProperty;
        }
    }

    public virtual int actionCount {
        get {
            return _actionCountProperty.Value;
        }
        set {
            _actionCountProperty.Value = value;
        }
    }

    public virtual P<int> maxMoveCountProperty {
        get {
            return _maxMoveCountProperty;
        }
    }

    public virtual int maxMoveCount {
        get {
            return _maxMoveCountProperty.Value;
        }
        set {
            _maxMoveCountProperty.Value = value;
        }
    }

    public virtual P<int> maxActionCountProperty {
        get {
            return _maxActionCountProperty;
        }
    }

    public virtual int maxActionCount {
        get {
            return _maxActionCountProperty.Value;
        }
        set {
            _maxActionCountProperty.Value = value;
        }
    }

    public virtual P<int> CommandPriceProperty {
        get {
            return _CommandPriceProperty;
        }
    }

    public virtual int CommandPrice {
        get {
            return _CommandPriceProperty.Value;
        }
        set {
            _CommandPriceProperty.Value = value;
        }
    }

    public virtual P<int> TerrorCountProperty {
        get {
            return _TerrorCountProperty;
        }
    }

    public virtual int TerrorCount {
        get {
            return _TerrorCountProperty.Value;
        }
        set {
            _TerrorCountProperty.Value = value;
        }
    }

    public virtual P<int> DisableCountProperty {
        get {
            return _DisableCountProperty;
        }
    }

    public virtual int DisableCount {
        get {
            return _DisableCountProperty.Value;
        }
        set {
            _DisableCountProperty.Value = value;
        }
    }

    public virtual P<int> ActionTurnsCountProperty {
        get {
            return _ActionTurnsCountProperty;
        }
    }

    public virtual int ActionTurnsCount {
        get {
            return _ActionTurnsCountProperty.Value;
        }
        set {
            _ActionTurnsCountProperty.Value = value;
        }
    }

    public virtual P<string> CharacterAvatarProperty {
        get {
            return _CharacterAvatarProperty;
        }
    }

    public virtual string CharacterAvatar {
        get {
            return _CharacterAvatarProperty.Value;
        }
        set {
            _CharacterAvatarProperty.Value = value;
        }
    }

    public virtual P<string> AbilityDescriptionProperty {
        get {
            return _AbilityDescriptionProperty;
        }
    }

    public virtual string AbilityDescription {
        get {
            return _AbilityDescriptionProperty.Value;
        }
        set {
            _AbilityDescriptionProperty.Value = value;
        }
    }

    public virtual P<string> MoveSoundSignalProperty {
        get {
            return _MoveSoundSignalProperty;
        }
    }

    public virtual string MoveSoundSignal {
        get {
            return _MoveSoundSignalProperty.Value;
        }
        set {
            _MoveSoundSignalProperty.Value = value;
        }
    }

    public virtual P<string> ResponseSoundSignalProperty {
        get {
            return _ResponseSoundSignalProperty;
        }
    }

    public virtual string ResponseSoundSignal {
        get {
            return _ResponseSoundSignalProperty.Value;
        }
        set {
            _ResponseSoundSignalProperty.Value = value;
        }
    }

    public virtual P<bool> TerrorizedProperty {
        get {
            return _TerrorizedProperty;
        }
    }

    public virtual bool Terrorized {
        get {
            return _TerrorizedProperty.Value;
        }
        set {
            _TerrorizedProperty.Value = value;
        }
    }

    public virtual P<bool> DisabledProperty {
        get {
            return _DisabledProperty;
        }
    }

    public virtual bool Disabled {
        get {
            return _DisabledProperty.Value;
        }
        set {
            _DisabledProperty.Value = value;
        }
    }

    public virtual ModelCollection<CandidateBonusViewModel> Bonuses {
        get {
            return _BonusesProperty;
        }
    }

    #endregion

    #region commands

    public virtual CommandWithSenderAndArgument<StaffViewModel, string> ChangeDistrict { get; set; }

    public virtual CommandWithSenderAndArgument<StaffViewModel, string> MoveInstantly { get; set; }

    public virtual CommandWithSenderAndArgument<StaffViewModel, string> ChangeDistrictUsingAction { get; set; }

    #endregion

    #region external_properties
    //Needed just to link properties for serialization.
    //The objects must be created outside of the ViewModel.

    public virtual CandidateViewModel ParentCandidate {
        get {
            return _ParentCandidate;
        }
        set {
            _ParentCandidate = value;
        }
    }
    private CandidateViewModel _ParentCandidate;

    public virtual CandidatesManagerViewModel ParentCandidatesManager {
        get {
            return _ParentCandidatesManager;
        }
        set {
            _ParentCandidatesManager = value;
        }
    }
    private CandidatesManagerViewModel _ParentCandidatesManager;

    public virtual CampaignViewModel ParentCampaign {
        get {
            return _ParentCampaign;
        }
        set {
            _ParentCampaign = value;
        }
    }
    private CampaignViewModel _ParentCampaign;

    public virtual SortieViewModel ParentSortie {
        get {
            return _ParentSortie;
        }
        set {
            _ParentSortie = value;
        }
    }
    private SortieViewModel _ParentSortie;

    public virtual StaffSelectionManagerViewModel ParentStaffSelectionManager {
        get {
            return _ParentStaffSelectionManager;
        }
        set {
            _ParentStaffSelectionManager = value;
        }
    }
    private StaffSelectionManagerViewModel _ParentStaffSelectionManager;

    public virtual BribeViewModel ParentBribe {
        get {
            return _ParentBribe;
        }
        set {
            _ParentBribe = value;
        }
    }
    private BribeViewModel _ParentBribe;

    public virtual BlockadeViewModel ParentBlockade {
        get {
            return _ParentBlockade;
        }
        set {
            _ParentBlockade = value;
        }
    }
    private BlockadeViewModel _ParentBlockade;

    public virtual StaffActionViewModel ParentStaffAction {
        get {
            return _ParentStaffAction;
        }
        set {
            _ParentStaffAction = value;
        }
    }
    private StaffActionViewModel _ParentStaffAction;

    public virtual UseCommandPointsViewModel ParentUseCommandPoints {
        get {
            return _ParentUseCommandPoints;
        }
        set {
            _ParentUseCommandPoints = value;
        }
    }
    private UseCommandPointsViewModel _ParentUseCommandPoints;

    public virtual NotificationCenterViewModel ParentNotificationCenter {
        get {
            return _ParentNotificationCenter;
        }
        set {
            _ParentNotificationCenter = value;
        }
    }
    private NotificationCenterViewModel _ParentNotificationCenter;

    public virtual TerrorizeViewModel ParentTerrorize {
        get {
            return _ParentTerrorize;
        }
        set {
            _ParentTerrorize = value;
        }
    }
    private TerrorizeViewModel _ParentTerrorize;

    public virtual ExpelViewModel ParentExpel {
        get {
            return _ParentExpel;
        }
        set {
            _ParentExpel = value;
        }
    }
    private ExpelViewModel _ParentExpel;

    public virtual StaffActionsManagerViewModel ParentStaffActionsManager {
        get {
            return _ParentStaffActionsManager;
        }
        set {
            _ParentStaffActionsManager = value;
        }
    }
    private StaffActionsManagerViewModel _ParentStaffActionsManager;

    #endregion

    #region internals

    /// <summary>
    /// The `as` cast yields null for a controller that is not a StaffControllerBase, and binding
    /// its methods below then throws.
    /// </summary>
    protected override void WireCommands(Controller controller) {
        var staffController = controller as StaffControllerBase;
        this.ChangeDistrict = new CommandWithSenderAndArgument<StaffViewModel, string>(this, staffController.ChangeDistrict);
        this.MoveInstantly = new CommandWithSenderAndArgument<StaffViewModel, string>(this, staffController.MoveInstantly);
        this.ChangeDistrictUsingAction = new CommandWithSenderAndArgument<StaffViewModel, string>(this, staffController.ChangeDistrictUsingAction);
    }

    #endregion

    #region Persistence

    /// <summary>
    /// Keys and order must stay in step with Read. Type is stored as its integer value, so
    /// reordering StaffType members changes what saved data reads back as. Bonuses are written only
    /// in deep serialization.
    /// </summary>
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeInt("Salary", Salary);
        stream.SerializeBool("SalaryPaid", SalaryPaid);
        stream.SerializeInt("Loyalty", Loyalty);
        stream.SerializeInt("Type", (int)Type);
        stream.SerializeString("Name", Name);
        stream.SerializeString("CurrentDistrict", CurrentDistrict);
        stream.SerializeString("Avatar", Avatar);
        stream.SerializeInt("moveCount", moveCount);
        stream.SerializeInt("actionCount", actionCount);
        stream.SerializeInt("maxMoveCount", maxMoveCount);
        stream.SerializeInt("maxActionCount", maxActionCount);
        stream.SerializeInt("CommandPrice", CommandPrice);
        stream.SerializeInt("TerrorCount", TerrorCount);
        stream.SerializeInt("DisableCount", DisableCount);
        stream.SerializeInt("ActionTurnsCount", ActionTurnsCount);
        stream.SerializeString("CharacterAvatar", CharacterAvatar);
        stream.SerializeString("AbilityDescription", AbilityDescription);
        stream.SerializeString("MoveSoundSignal", MoveSoundSignal);
        stream.SerializeString("ResponseSoundSignal", ResponseSoundSignal);
        if (stream.DeepSerialize) {
            stream.SerializeArray("Bonuses", Bonuses);
        }
    }

    /// <summary>
    /// Type is cast straight from the stored integer with no check that it names a defined
    /// StaffType.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        Salary = stream.DeserializeInt("Salary");
        SalaryPaid = stream.DeserializeBool("SalaryPaid");
        Loyalty = stream.DeserializeInt("Loyalty");
        Type = (StaffType)stream.DeserializeInt("Type");
        Name = stream.DeserializeString("Name");
        CurrentDistrict = stream.DeserializeString("CurrentDistrict");
        Avatar = stream.DeserializeString("Avatar");
        moveCount = stream.DeserializeInt("moveCount");
        actionCount = stream.DeserializeInt("actionCount");
        maxMoveCount = stream.DeserializeInt("maxMoveCount");
        maxActionCount = stream.DeserializeInt("maxActionCount");
        CommandPrice = stream.DeserializeInt("CommandPrice");
        TerrorCount = stream.DeserializeInt("TerrorCount");
        DisableCount = stream.DeserializeInt("DisableCount");
        ActionTurnsCount = stream.DeserializeInt("ActionTurnsCount");
        CharacterAvatar = stream.DeserializeString("CharacterAvatar");
        AbilityDescription = stream.DeserializeString("AbilityDescription");
        MoveSoundSignal = stream.DeserializeString("MoveSoundSignal");
        ResponseSoundSignal = stream.DeserializeString("ResponseSoundSignal");
        if (stream.DeepSerialize) {
            // The collection is cleared before the read items are added, so repeated deep reads do
            // not duplicate bonuses. Without DeepSerialize, the existing Bonuses are left
            // untouched.
            Bonuses.Clear();
            Bonuses.AddRange(stream.DeserializeObjectArray<CandidateBonusViewModel>("Bonuses"));
        }
    }

    #endregion

    /// <summary>
    /// Detaches the handler so later changes to Bonuses no longer call back into this model after
    /// unbinding.
    /// </summary>
    public override void Unbind() {
        base.Unbind();
        _BonusesProperty.CollectionChanged -= BonusesCollectionChanged;
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_SalaryProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SalaryPaidProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LoyaltyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentDistrictProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_AvatarProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_moveCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_actionCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_maxMoveCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_maxActionCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CommandPriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TerrorCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DisableCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ActionTurnsCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CharacterAvatarProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_AbilityDescriptionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MoveSoundSignalProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ResponseSoundSignalProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TerrorizedProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_DisabledProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_BonusesProperty, true, true, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ChangeDistrict", ChangeDistrict) { ParameterType = typeof(string) });
        list.Add(new ViewModelCommandInfo("MoveInstantly", MoveInstantly) { ParameterType = typeof(string) });
        list.Add(new ViewModelCommandInfo("ChangeDistrictUsingAction", ChangeDistrictUsingAction) { ParameterType = typeof(string) });
    }

    /// <summary>
    /// Sets ParentStaff on each added bonus. Removed bonuses keep whatever ParentStaff they had.
    /// </summary>
    protected override void BonusesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var elem in args.NewItems.OfType<CandidateBonusViewModel>()) {
            elem.ParentStaff = this;
        }
    }
}
