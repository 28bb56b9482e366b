using Game;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/**
 * Represents the Candidate of the Player during a Campaign. 
 * This class should not define directly GUI compononents. A CandidateView that observes
 * any changes made here should be responsible for displaying changes accordingly.
 * Use the lifecycle methods to define bind/unbind behavior.
 * 
 * Some getters are implemented, which abstracts the composition structure (list of child models)
 * from any clients that needs to access an underlying model.
 */
public class CandidateViewModel : CandidateViewModelBase
{

    //parent model references
    private DistrictViewModel _ParentDistrict;
    private CandidatesManagerViewModel _ParentCandidatesManager;
    private CampaignManagerViewModel _ParentCampaignManager;
    private LastDaySettingsViewModel _ParentLastDaySettings;
    private EventsSystemViewModel _ParentEventsSystem;
    private ModelCenterViewModel _ParentModelCenter;
    private StaffSelectionViewModel _ParentStaffSelection;

    // static data references
    private Game.CharacterStaticData characterData;

    // Ideological Spread states
    public const string AI_PLAYER_TYPE = "AI";
    public const string HUMAN_PLAYER_TYPE = "Human";
    /// <summary>
    /// SetupStage values, from 1 to 4, in the order a candidate goes through setup.
    /// </summary>
    public const int CANDIDATE_SELECTION = 1;
    public const int MAP_AND_DISTRICT_SELECTION = 2;
    public const int PLATFORM_SELECTION = 3;
    public const int STAFF_SELECTION = 4;

    private StaffViewModel candidateStaff = null;
    /// <summary>
    /// Base points per scandalous action, before scaling by the action ratio and
    /// CorruptionMultiplier.
    /// </summary>
    private const int BASE_CORRUPTION = 8;

	/// <summary>
	/// Ceiling for both CorruptionPoints and CorruptionMultiplier. It is a float for the multiplier
	/// clamp and is cast to int for the points clamp.
	/// </summary>
	public const float MAX_CORRUPTION_POINTS = 30;

    public CandidateViewModel(CandidateControllerBase controller, bool initialize = true) : base (controller, initialize)
    {
		
    }

    public CandidateViewModel()
    {
        
    }

    public void ResetForTurn()
    {
        for (int i = 0; i < this.StaffList.Count; ++i)
        {
            StaffList[i].ResetForTurn();
        }
    }

    public void UpdateStaffEffectsByOpponent()
    {
        for (int i = 0; i < this.StaffList.Count; ++i)
        {
            StaffList[i].UpdateEffectsByOpponent();
        }
    }
		
	/** Gets the value of the candidate's issue stance. */
	public int GetIssueValue(string issueName) {
		// A missing issue reads as 0, the same as a stance of 0.
		IssueViewModel issue = FindIssue (issueName);
		if (issue == null) {
			return 0;
		}
		return issue.Value;
	}
		
	/** Finds the issue with the matching name. */
	public IssueViewModel FindIssue(string issueName) {
		// A null or empty name returns null without searching. A name with no match also returns
		// null.
		if (string.IsNullOrEmpty (issueName)) {
			return null;
		}
		
		for (int d = 0; d < this.Issues.Count; d++) {
			IssueViewModel i = this.Issues[d];
			if (issueName.Equals (i.Name)) {
				return i;
			}
		}
		return null;
	}

	/**
     * when the campaigner makes purchases, he takes out of his money bucket
     */
	public void Withdraw(int moneyValue) {		
		// Precondition: the candidate can afford the amount (see CanAfford). Every withdrawal is
		// also added to Expenditures.
		Assertion.Assert(this.Money >= moneyValue);
		int previousValue = this.Money;
		this.Money -= moneyValue;
        this.Expenditures += moneyValue;
		Assertion.Assert(this.Money >= 0, string.Format("{0} - {1}", previousValue, moneyValue));
	}
	
	public bool CanAfford(int amount) {
        return this.Money >= amount;
	}
	
	/* when recieving income from small donors, he puts money in the bucket
	 */
	public void Deposit(int moneyValue) {
		// Only Money changes here. RaiseFundsAmount is kept separately through TrackFunds, so
		// raised funds must be recorded there too if they should count toward it.
		int previousValue = this.Money;
		this.Money += moneyValue;
		// A negative amount is accepted as long as Money stays at or above zero.
		Assertion.Assert(this.Money >= 0, string.Format("{0} + {1}", previousValue, moneyValue));
	}
	
	public void TrackFunds(int moneyValue) {
		RaiseFundsAmount += moneyValue;
	}
	
	/* finds the candidate in the list of staff, based on the campaigner type */
	public StaffViewModel GetCandidateStaff() {
		// The first successful lookup is cached for later calls. Read drops the cache whenever it
		// replaces StaffList.
		if (candidateStaff != null) {
			return candidateStaff;
		}
		
		for (int i = 0; i < this.StaffList.Count; ++i) {
			if (StaffList[i].Type == StaffType.Candidate) {
				candidateStaff = StaffList[i];
				return candidateStaff;
			}
		}
		
		// A staff of type Candidate is expected in StaffList. Without one, null is returned and
		// nothing is cached, so the search repeats on the next call.
		Assertion.Assert(false, "Can't resolve a Staff with a Candidate type");
		return null;
	}
		
	/// <summary>
	/// Returns the first staff of the given type, or null when none matches.
	/// </summary>
	public StaffViewModel GetStaffWithType(StaffType type) {
		for (int d = 0; d < this.StaffList.Count; d++) {
			if (this.StaffList[d].Type == type) {
				return this.StaffList[d];
			}
		}
		return null;
	}

	public StaffViewModel FindStaffWithId(string identifier) {
		for (int d = 0; d < this.StaffList.Count; d++) {
			// Staff identifiers must be non-null, because Equals is called on them. The first
			// match is returned.
			if (this.StaffList[d].Identifier.Equals(identifier)) {
				return this.StaffList[d];
			}
		}
		return null;
	}

	/// <summary>
	/// ParentCandidatesManager must be set; it decides which candidate is the opponent.
	/// </summary>
	public CandidateViewModel Opponent {
		get { return ParentCandidatesManager.GetOpponent(this); }
	}

	public int GetStaffCountInDistrict(string districtId) {
		int count = 0;
		for (int i = 0; i < this.StaffList.Count; ++i) {
			// districtId must be non-null. Staff whose CurrentDistrict is null never match.
			if (districtId.Equals(this.StaffList[i].CurrentDistrict)) {
				count += 1;
			}
		}
		return count;
	}
	
	public bool IsFirstCandidate() {
		return ParentCandidatesManager.Candidate1 == this;
	}
	/// <summary>
	/// Any PlayerType other than exactly "AI", including null, counts as not AI-controlled. The
	/// comparison is case-sensitive.
	/// </summary>
	public bool IsAiControlled() {
		return AI_PLAYER_TYPE.Equals(this.PlayerType);
	}
	public bool IsCurrentCandidate() {
		return ParentCandidatesManager.CurrentCandidate == this;
	}

	public CandidateBonusViewModel GetBonusById(string bonusId) {
		for (int i = 0; i < this.Bonuses.Count; ++i) {
			CandidateBonusViewModel t = this.Bonuses[i];
			// Bonus ids must be non-null. The first matching bonus wins.
			if (t.Id.Equals(bonusId)) {
				return t;
			}
		}
		return null;
	}
	
	/// <summary>
	/// CharacterData must be assigned before the avatar is read.
	/// </summary>
	public string CharacterAvatar { get{ return characterData.CharacterAvatar; } }

	//************************<<
	//special Ideological Spread stuffs
	/**
     * Replacing a staff is resolved in the following order:
     * 1. Increment ReplaceStaffCountProperty
     * 2. Log new staff to StaffHistory if needed
     */
	public void ReplaceStaff(StaffViewModel staff) {
		
		ReplaceStaffCount++;
		if (this.StaffHistory.Count > 0) {
			bool exists = false;
			for (int i = 0; i < this.StaffHistory.Count; ++i) {
				if (this.StaffHistory[i].Type.Equals(staff.Type)) {
					exists = true;
					break;
				}
			}
			if (!exists) {
				this.StaffHistory.Add(staff);
			}
		}
		else {
			this.StaffHistory.Add(staff);
		}
	}
	
	/*
	 * for display purposes
	 */
	public int TotalStaffDailySalary {
		// Sums over the current StaffList; an empty list gives 0.
		get {
			int daily = 0;
			for (int i = 0; i < this.StaffList.Count; ++i) {
				daily += this.StaffList[i].DailySalary;
			}
			return daily;
		}
	}
	
	public int ManagerIndex {
		get { 
			return (ParentCandidatesManager.GetCandidateIndex(this));
		}
	}
	
	public Color ThemeColor {
		get {
			// Index 0 takes the first candidate color; every other index takes the second.
			return ManagerIndex == 0 ? (GameTheme.GetThemeColor("Candidate1Color")) : (GameTheme.GetThemeColor("Candidate2Color"));
		}
	}
	
	public string CandidateId {
		get { return Identifier; } 
		set { Identifier=value; }
	}

    /// <summary>
    /// End-of-turn settlement of corruption. A turn with scandalous actions raises
    /// CorruptionMultiplier by half their count, so 3 actions add 1.5. A turn without any lowers
    /// the multiplier by 0.5 and removes one corruption point. SetCorruptionMultiplier then holds
    /// the multiplier between 1 and 30.
    /// </summary>
    public void ResetCorruptionData()
    {
        if (this.ScandalousActionCount > 0)
        {
            float multiplier = Mathf.Floor(this.ScandalousActionCount) / 2f;
            this.SetCorruptionMultiplier(multiplier);
        }
        else
        {
            this.SetCorruptionMultiplier(-0.5f);
            this.SetCorruptionPoints(-1);
        }

        // The count is zeroed only after the branch above has read it. Zeroing it first would make
        // every turn look clean.
        this.ScandalousActionCount = 0;
    }
    
    private void SetCorruptionMultiplier(float amount)
    {
        // This adds a delta rather than setting a value, then clamps to 1..MAX_CORRUPTION_POINTS,
        // so clean turns never take the multiplier below 1. For example, 1.2 plus -0.5 ends at 1.
        this.CorruptionMultiplier = this.CorruptionMultiplier + amount;
        this.CorruptionMultiplier = Mathf.Clamp(this.CorruptionMultiplier, 1, MAX_CORRUPTION_POINTS);
    }

    private void SetCorruptionPoints(int amount)
    {
        // This adds a delta, then clamps to 0..30, so repeated clean turns stop at zero and large
        // gains stop at 30.
        this.CorruptionPoints = this.CorruptionPoints + amount;
        this.CorruptionPoints = Mathf.Clamp(this.CorruptionPoints, 0, (int)MAX_CORRUPTION_POINTS);
    }

    public void CommitCorruption()
    {
        // The action is counted before the gain is computed, so it is part of the ratio. With 4
        // total staff actions and a multiplier of 1, the first scandalous action gains floor(1/4 *
        // 8) = 2 points.
        this.ScandalousActionCount++;
        this.SetCorruptionPoints(this.ComputeCorruptionPointsToGain);
    }

    /// <summary>
    /// Points the next corruption commit adds: floor(scandalous / total staff actions *
    /// BASE_CORRUPTION * CorruptionMultiplier). For example, 2 scandalous of 4 actions at
    /// multiplier 1.5 gives floor(0.5 * 12) = 6.
    /// </summary>
    public int ComputeCorruptionPointsToGain
    {
        get
        {
            int totalActionCount = 0;
            for (int i = 0; i < this.StaffList.Count; ++i)
            {
                totalActionCount += this.StaffList[i].actionCount;
            }

            // With no staff actions there is no ratio to take, and returning 0 avoids dividing by
            // zero.
            if (totalActionCount == 0)
            {
                return 0;
            }

            // The float cast keeps the ratio fractional. Integer division would turn any count
            // below the total into 0.
            return Mathf.FloorToInt(((float)this.ScandalousActionCount / totalActionCount) * (BASE_CORRUPTION * this.CorruptionMultiplier));
        }
    }

    //************************<<
    //begin generated properties for CandidateViewModel
    /**
     * name of the candidate
    */
    public virtual P<string> NameProperty { 
        get { return _NameProperty; }
    }

    public virtual string Name { 
        get { return _NameProperty.Value; } 
        set { _NameProperty.Value = value; }
    }
    
    /**
     * basic character data 
     */
    public virtual P<string> CharacterIdProperty { 
        get { return _CharacterIdProperty; }
    }

    public virtual string CharacterId { 
        get { return _CharacterIdProperty.Value; } 
        set { _CharacterIdProperty.Value = value; }
    }

    public CharacterStaticData CharacterData { 
        get { return characterData; } 
        set { characterData = value; }
        }
    
    /**
     * is the player an AI or human. Matches against definitions 'AI' and 'Human'
     */
    public virtual P<string> PlayerTypeProperty { 
        get { return _PlayerTypeProperty; }
    }

    public virtual string PlayerType { 
        get { return _PlayerTypeProperty.Value; } 
        set { _PlayerTypeProperty.Value = value; }
    }
    
    /**
     * the starting money value is used to caculate the end of campaign score
     */
    public virtual P<int> StartingMoneyProperty { 
        get { return _StartingMoneyProperty; }
    }

    public virtual int StartingMoney { 
        get { return _StartingMoneyProperty.Value; } 
        set { _StartingMoneyProperty.Value = value; }
    }
    
    /**
     * fund-raising impacts this value. the candidate can spend to buy things.
     */
    public virtual P<int> MoneyProperty { 
        get { return _MoneyProperty; }
    }

    public virtual int Money { 
        get { return _MoneyProperty.Value; } 
        set { _MoneyProperty.Value = value; }
    }
    
    /**
     * command points for the current turn. This is a pool that is to be spent on 
	 * staff abilities for the turn
     */
    public virtual P<int> CommandPointsProperty { 
        get { return _CommandPointsProperty; }
    }

    public virtual int CommandPoints { 
        get { return _CommandPointsProperty.Value; } 
        set { _CommandPointsProperty.Value = value; }
    }

    public virtual P<string> StartingDistrictProperty { 
        get { return _StartingDistrictProperty; }
    }

    public virtual string StartingDistrict { 
        get { return _StartingDistrictProperty.Value; } 
        set { _StartingDistrictProperty.Value = value; }
    }
    
    /**
     * read from character data, only when player is 'AI', during gameplay the AI will use this action during their turn
     */
    public virtual P<string> UniqueActionProperty { 
        get { return _UniqueActionProperty; }
    }

    public virtual string UniqueAction { 
        get { return _UniqueActionProperty.Value; } 
        set { _UniqueActionProperty.Value = value; }
    }
    
    /**
	 * each turn, the player may make one staff replacement. It can also replace a staff
	 * with one he has replaced in the past. This count tracks replacement
     */
    public virtual P<int> ReplaceStaffCountProperty { 
        get { return _ReplaceStaffCountProperty; }
    }

    public virtual int ReplaceStaffCount { 
        get { return _ReplaceStaffCountProperty.Value; } 
        set { _ReplaceStaffCountProperty.Value = value; }
    }

    public virtual P<int> CorruptionPointsProperty
    { 
        get { return _CorruptionPointsProperty; }
    }

    public virtual int CorruptionPoints { 
        get { return _CorruptionPointsProperty.Value; } 
        set { _CorruptionPointsProperty.Value = value; }
    }

    public virtual P<int> ScandalousActionCountProperty
    { 
        get { return _ScandalousActionCountProperty; }
    }

    public virtual int ScandalousActionCount { 
        get { return _ScandalousActionCountProperty.Value; } 
        set { _ScandalousActionCountProperty.Value = value; }
    }

    public virtual P<float> CorruptionMultiplierProperty
    { 
        get { return _CorruptionMultiplierProperty; }
    }

    public virtual float CorruptionMultiplier { 
        get { return _CorruptionMultiplierProperty.Value; } 
        set { _CorruptionMultiplierProperty.Value = value; }
    }
    
    /**
     * keeps track of how much he spent
     */
    public virtual P<int> ExpendituresProperty { 
        get { return _ExpendituresProperty; }
    }

    public virtual int Expenditures { 
        get { return _ExpendituresProperty.Value; } 
        set { _ExpendituresProperty.Value = value; }
    }
    
    /**
     * keeps track of how much he managed to raise
     */
    public virtual P<int> RaiseFundsAmountProperty { 
        get { return _RaiseFundsAmountProperty; }
    }

    public virtual int RaiseFundsAmount { 
        get { return _RaiseFundsAmountProperty.Value; } 
        set { _RaiseFundsAmountProperty.Value = value; }
    }

    public virtual P<int> ScandalThresholdProperty { 
        get { return _ScandalThresholdProperty; }
    }

    public virtual int ScandalThreshold { 
        get { return _ScandalThresholdProperty.Value; } 
        set { _ScandalThresholdProperty.Value = value; }
    }
    
    /**
     * used only in Ideological Spread. This is used to track the setup progress of the candidate.
    For every new game, this value must be reset to 1, and must reach 4 before the game can start
    one is required to that all candidates can close the "Please select a candidate" when actually choosing candidate names.
     */
    public virtual P<int> SetupStageProperty { 
        get { return _SetupStageProperty; }
    }

    public virtual int SetupStage { 
        get { return _SetupStageProperty.Value; } 
        set { _SetupStageProperty.Value = value; }
    }
    
    //************************<<
    //begin reference lists for CandidateViewModel
    public virtual ModelCollection<StaffViewModel> StaffList { 
        get { return _StaffListProperty; }
    }
    public virtual ModelCollection<IssueViewModel> Issues { 
        get { return _IssuesProperty; }
    }
    public virtual ModelCollection<CandidateBonusViewModel> Bonuses { 
        get { return _BonusesProperty; }
    }
    public virtual ModelCollection<StaffViewModel> StaffHistory { 
        get { return _StaffHistoryProperty; }
    }
    public virtual ModelCollection<string> Traits { 
        get { return _TraitsProperty; }
    }
    //************************<<
    //begin command bindings for CandidateViewModel

    public virtual CommandWithSenderAndArgument<CandidateViewModel, StaffViewModel> SpendCommandPoints {
        get { return _SpendCommandPoints; }
        set { _SpendCommandPoints = value; }
    }
    public virtual CommandWithSenderAndArgument<CandidateViewModel, int> UseCommandPoints {
        get { return _UseCommandPoints; }
        set { _UseCommandPoints = value; }
    }
    public virtual CommandWithSenderAndArgument<CandidateViewModel, int> AddCommandPoints {
        get { return _AddCommandPoints; }
        set { _AddCommandPoints = value; }
    }
    public virtual CommandWithSenderAndArgument<CandidateViewModel, int> SetCommandPoints {
        get { return _SetCommandPoints; }
        set { _SetCommandPoints = value; }
    }
    public virtual CommandWithSenderAndArgument<CandidateViewModel, CandidateBonusViewModel> AddBonus {
        get { return _AddBonus; }
        set { _AddBonus = value; }
    }
    public virtual CommandWithSenderAndArgument<CandidateViewModel, IssueViewModel> AddIssue {
        get { return _AddIssue; }
        set { _AddIssue = value; }
    }
    public virtual CommandWithSender<CandidateViewModel> Clear {
        get { return _Clear; }
        set { _Clear = value; }
    }

    //************************<<
    //begin parent references for CandidateViewModel
    public virtual DistrictViewModel ParentDistrict {
        get { return _ParentDistrict; }
        set { _ParentDistrict = value; }
    }
    public virtual CandidatesManagerViewModel ParentCandidatesManager {
        get { return _ParentCandidatesManager; }
        set { _ParentCandidatesManager = value; }
    }
    public virtual CampaignManagerViewModel ParentCampaignManager {
        get { return _ParentCampaignManager; }
        set { _ParentCampaignManager = value; }
    }
    public virtual LastDaySettingsViewModel ParentLastDaySettings {
        get { return _ParentLastDaySettings; }
        set { _ParentLastDaySettings = value; }
    }
    public virtual EventsSystemViewModel ParentEventsSystem {
        get { return _ParentEventsSystem; }
        set { _ParentEventsSystem = value; }
    }
    public virtual ModelCenterViewModel ParentModelCenter {
        get { return _ParentModelCenter; }
        set { _ParentModelCenter = value; }
    }
    public virtual StaffSelectionViewModel ParentStaffSelection {
        get { return _ParentStaffSelection; }
        set { _ParentStaffSelection = value; }
    }
        
    /// <summary>
    /// Wire the commands defined in controller to the commands defined in this ViewModel.
    /// This method is called by ControllerBase automatically during setup UI.
    /// </summary>
    /// <param name="controller"></param>
    protected override void WireCommands(Controller controller)
    {
        // The controller must be a CandidateControllerBase. Any other type leaves
        // specificController null, and the first binding below then throws.
        CandidateControllerBase specificController = controller as CandidateControllerBase;
    
        this.SpendCommandPoints = new CommandWithSenderAndArgument<CandidateViewModel, StaffViewModel>(this, specificController.SpendCommandPoints);
        this.UseCommandPoints = new CommandWithSenderAndArgument<CandidateViewModel, int>(this, specificController.UseCommandPoints);
        this.AddCommandPoints = new CommandWithSenderAndArgument<CandidateViewModel, int>(this, specificController.AddCommandPoints);
        this.SetCommandPoints = new CommandWithSenderAndArgument<CandidateViewModel, int>(this, specificController.SetCommandPoints);
        this.AddBonus = new CommandWithSenderAndArgument<CandidateViewModel, CandidateBonusViewModel>(this, specificController.AddBonus);
        this.AddIssue = new CommandWithSenderAndArgument<CandidateViewModel, IssueViewModel>(this, specificController.AddIssue);
        this.Clear = new CommandWithSender<CandidateViewModel>(this, specificController.Clear);
    }

    //************************<<
    //begin data binding for CandidateViewModel

    /// Called automatically to give the ViewModel an opportunity to persist the model.
    public override void Write(ISerializerStream stream)
    {
        // Keys written here must match those read in Read. Collections are written only on deep
        // serialization.
        base.Write(stream);
        stream.SerializeString("Name", Name);
        stream.SerializeString("CharacterId", CharacterId);
        stream.SerializeString("PlayerType", PlayerType);
        stream.SerializeInt("StartingMoney", StartingMoney);
        stream.SerializeInt("Money", Money);
        stream.SerializeInt("CommandPoints", CommandPoints);
        stream.SerializeString("StartingDistrict", StartingDistrict);
        stream.SerializeString("UniqueAction", UniqueAction);
        stream.SerializeInt("ReplaceStaffCount", ReplaceStaffCount);
        stream.SerializeInt("CorruptionPoints", CorruptionPoints);
        stream.SerializeInt("ScandalousActionCount", ScandalousActionCount);
        stream.SerializeFloat("CorruptionMultiplier", CorruptionMultiplier);
        stream.SerializeInt("Expenditures", Expenditures);
        stream.SerializeInt("RaiseFundsAmount", RaiseFundsAmount);
        stream.SerializeInt("ScandalThreshold", ScandalThreshold);
        stream.SerializeInt("SetupStage", SetupStage);
        if (stream.DeepSerialize) stream.SerializeArray<StaffViewModel>("StaffList", StaffList);
        if (stream.DeepSerialize) stream.SerializeArray<IssueViewModel>("Issues", Issues);
        if (stream.DeepSerialize) stream.SerializeArray<CandidateBonusViewModel>("Bonuses", Bonuses);
        if (stream.DeepSerialize) stream.SerializeArray<StaffViewModel>("StaffHistory", StaffHistory);
    }

    /// Called automatically to give the ViewModel an opportunity to restore the model.
    public override void Read(ISerializerStream stream)
    {
        // On a shallow stream only the scalar values are restored, and the collections keep their
        // current contents.
        base.Read(stream);
        Name = stream.DeserializeString("Name");
        CharacterId = stream.DeserializeString("CharacterId");
        PlayerType = stream.DeserializeString("PlayerType");
        StartingMoney = stream.DeserializeInt("StartingMoney");
        Money = stream.DeserializeInt("Money");
        CommandPoints = stream.DeserializeInt("CommandPoints");
        StartingDistrict = stream.DeserializeString("StartingDistrict");
        UniqueAction = stream.DeserializeString("UniqueAction");
        ReplaceStaffCount = stream.DeserializeInt("ReplaceStaffCount");
        CorruptionPoints = stream.DeserializeInt("CorruptionPoints");
        ScandalousActionCount = stream.DeserializeInt("ScandalousActionCount");
        CorruptionMultiplier = stream.DeserializeFloat("CorruptionMultiplier");
        Expenditures = stream.DeserializeInt("Expenditures");
        RaiseFundsAmount = stream.DeserializeInt("RaiseFundsAmount");
        ScandalThreshold = stream.DeserializeInt("ScandalThreshold");
        SetupStage = stream.DeserializeInt("SetupStage");
        // The cached candidate staff belongs to the old list, so it is dropped before the list is
        // replaced.
        if (stream.DeepSerialize) { candidateStaff = null; StaffList.Clear(); StaffList.AddRange(stream.DeserializeObjectArray<StaffViewModel>("StaffList")); }
        if (stream.DeepSerialize) { Issues.Clear(); Issues.AddRange(stream.DeserializeObjectArray<IssueViewModel>("Issues")); }
        if (stream.DeepSerialize) { Bonuses.Clear(); Bonuses.AddRange(stream.DeserializeObjectArray<CandidateBonusViewModel>("Bonuses")); }
        if (stream.DeepSerialize) { StaffHistory.Clear(); StaffHistory.AddRange(stream.DeserializeObjectArray<StaffViewModel>("StaffHistory")); }
    }

    /// Called when the ViewModel is no longer needed so that it can unregister event handlers
    /// and do other cleanup if necessary.
    public override void Unbind()
    {
        base.Unbind();
        // Detaches the handlers that set ParentCandidate on added items, so items added after
        // unbinding are not claimed by this model.
        this._StaffListProperty.CollectionChanged -= this.StaffListCollectionChanged;
        this._IssuesProperty.CollectionChanged -= this.IssuesCollectionChanged;
        this._BonusesProperty.CollectionChanged -= this.BonusesCollectionChanged;
        this._StaffHistoryProperty.CollectionChanged -= this.StaffHistoryCollectionChanged;
    }

    /// <summary>
    /// Fills the list of all properties on this ViewModel (including inherited ones).
    /// </summary>
    /// <param name="list">The list of properties to which this model's properties should be added.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CharacterIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PlayerTypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StartingMoneyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MoneyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CommandPointsProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StartingDistrictProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_UniqueActionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ReplaceStaffCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CorruptionPointsProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ScandalousActionCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CorruptionMultiplierProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ExpendituresProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RaiseFundsAmountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ScandalThresholdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SetupStageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StaffListProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_IssuesProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_BonusesProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_StaffHistoryProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_TraitsProperty, false, true, false, false));
    }

    /// <summary>
    /// Fills the list of all commands on this ViewModel (including inherited ones).
    /// </summary>
    /// <param name="list">The list of commands to which this model's commands should be added.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SpendCommandPoints", SpendCommandPoints){ ParameterType = typeof(StaffViewModel) });
        list.Add(new ViewModelCommandInfo("UseCommandPoints", UseCommandPoints){ ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("AddCommandPoints", AddCommandPoints){ ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("SetCommandPoints", SetCommandPoints){ ParameterType = typeof(int) });
        list.Add(new ViewModelCommandInfo("AddBonus", AddBonus){ ParameterType = typeof(CandidateBonusViewModel) });
        list.Add(new ViewModelCommandInfo("AddIssue", AddIssue){ ParameterType = typeof(IssueViewModel) });
        list.Add(new ViewModelCommandInfo("Clear", Clear){ ParameterType = typeof(void) });
    }

    /// <summary>
    /// Called internally to handle collection modifications.
    /// </summary>
    /// <param name="args">Event arguments for the collection change, which indicates the type of change and before/after values.</param>
    protected override void StaffListCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        // Only added items get this candidate as parent; removed items keep their reference to it.
        foreach (StaffViewModel item in args.NewItems.OfType<StaffViewModel>())
        {
            item.ParentCandidate = this;
        }
    }

    /// <summary>
    /// Called internally to handle collection modifications.
    /// </summary>
    /// <param name="args">Event arguments for the collection change, which indicates the type of change and before/after values.</param>
    protected override void IssuesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (IssueViewModel item in args.NewItems.OfType<IssueViewModel>())
        {
            item.ParentCandidate = this;
        }
    }

    /// <summary>
    /// Called internally to handle collection modifications.
    /// </summary>
    /// <param name="args">Event arguments for the collection change, which indicates the type of change and before/after values.</param>
    protected override void BonusesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (CandidateBonusViewModel item in args.NewItems.OfType<CandidateBonusViewModel>())
        {
            item.ParentCandidate = this;
        }
    }

    /// <summary>
    /// Called internally to handle collection modifications.
    /// </summary>
    /// <param name="args">Event arguments for the collection change, which indicates the type of change and before/after values.</param>
    protected override void StaffHistoryCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (StaffViewModel item in args.NewItems.OfType<StaffViewModel>())
        {
            item.ParentCandidate = this;
        }
    }
}
