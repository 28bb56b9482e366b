/*
 * Manages the two candidates of a match, Candidate1 and Candidate2, from setup through each turn.
 * InitializeCandidates either reuses loaded candidates or builds two from the resolved
 * ICandidateDataSource, filling issues and staff through static-data queries, then makes
 * Candidate1 the human and the setup target and Candidate2 the AI. InitialSwitchTurn starts play
 * with Candidate1, and SwitchTurn then alternates CurrentCandidate and resets per-turn data for
 * the incoming side. AssignCommandPoints records a tracker snapshot of both candidates before
 * giving them command points, while the salary, bonus, district-capture and setup methods edit the
 * candidates in place. The data source, bonus creator and start-of-turn list are cached per
 * instance, while starting funds are cached statically.
 */
using System.ComponentModel;
using UnityEngine;
using Common;
using Common.Query;
using Common.Logger;
using Common.Utils;
using Game;

public class CandidatesManagerController : CandidatesManagerControllerBase
{
    /// <summary>
    /// In InitializeCandidates a loaded candidate at this index takes GetCandidate1 data, and every
    /// other index takes GetCandidate2 data.
    /// </summary>
    public const int PLAYER_INDEX = 0;

    public const int OPPONENT_INDEX = 1;

    /// <summary>
    /// Resolved from the container on first use by either initializer, then reused.
    /// </summary>
    ICandidateDataSource candidateDataSource;

    /// <summary>
    /// Shared by every instance; -1 marks it as not yet read, and ResolveStartingFunds reads the
    /// game variable again while the cached value is zero or below.
    /// </summary>
    static private int startingFunds = -1;

    const string STARTING_FUNDS = "StartingFunds";

    /// <summary>
    /// Built lazily by the first CreateBonus call.
    /// </summary>
    CandidateBonusCreator candidateBonusCreator;

    /// <summary>
    /// Run in insertion order on the current candidate at the start of a turn;
    /// InitializeCandidatesManager fills it.
    /// </summary>
    SimpleList<IStartOfTurnProcess> startOfTurnProcessList = new SimpleList<IStartOfTurnProcess>();

    const string REPUTATION_DECAY_RATE_KEY = "ReputationDecayRate";

    BoolGameVariable enableCommandPoints = new BoolGameVariable("EnableCommandPoints");

    [Inject]
    public CandidateController candidateController
    {
        get;
        set;
    }

    [Inject]
    public IssueController issueController
    {
        get;
        set;
    }

    [Inject]
    public StaffController staffController
    {
        get;
        set;
    }

    [Inject]
    public DistrictController districtController
    {
        get;
        set;
    }

    [Inject]
    public CampaignManagerController campaignManagerController
    {
        get;
        set;
    }

    [Inject]
    public ScandalController scandalController
    {
        get;
        set;
    }

    [Inject]
    public NotificationCenterController notificationsController
    {
        get;
        set;
    }

    [Inject]
    public CandidateBonusController bonusController
    {
        get;
        set;
    }

    [Inject]
    public ParameterController parameterController
    {
        get;
        set;
    }

    [Inject]
    public GameTrackerController gameTrackerController
    {
        get;
        set;
    }

    [Inject]
    public GameEventController gameEventController
    {
        get;
        set;
    }

    [Inject]
    public PropertyController propertyController
    {
        get;
        set;
    }

    [Inject]
    public ReputationController reputationController
    {
        get;
        set;
    }

    /// <summary>
    /// Clears each candidate's data through CandidateController.Clear before emptying the list from
    /// the front, so every removed candidate has been cleared.
    /// </summary>
    public override void Reset(CandidatesManagerViewModel candidatesManager)
    {
        for (int i = 0; i < candidatesManager.Candidates.Count; ++i)
        {
            CandidateController.Clear(candidatesManager.Candidates[i]);
        }
        while (candidatesManager.Candidates.Count > 0)
        {
            candidatesManager.Candidates.RemoveAt(0);
        }
    }

    public override void InitializeCandidatesManager(CandidatesManagerViewModel candidatesManager)
    {
        if (candidateDataSource == null)
        {
            candidateDataSource = Container.Resolve<ICandidateDataSource>();
        }

        // The empty check stops repeated initialization from adding a second
        // ProcessUncheckedScandals, which would then run twice per turn.
        if (startOfTurnProcessList.Count == 0)
        {
            startOfTurnProcessList.Add(new ProcessUncheckedScandals(scandalController));
        }
    }

    public override void InitializeCandidates(CandidatesManagerViewModel candidatesManager)
    {
        if (candidateDataSource == null)
        {
            candidateDataSource = Container.Resolve<ICandidateDataSource>();
        }

        // A non-empty LoadedCandidates list takes the restore path; otherwise two fresh candidates
        // are created.
        if (candidatesManager.LoadedCandidates.Count > 0)
        {
            CandidateData data = candidateDataSource.GetCandidate1();
            for(int i = 0; i < candidatesManager.LoadedCandidates.Count; i++)
            {
                CandidateViewModel candidate = candidatesManager.LoadedCandidates[i];
                // Index 0 takes Candidate1's data and every other index Candidate2's; only issues
                // and staff come from that data, while the name and money stay as loaded.
                data = (i == PLAYER_INDEX) ? candidateDataSource.GetCandidate1() : candidateDataSource.GetCandidate2();
                // Character static data is queried again from the stored CharacterId, which must
                // be non-empty.
                SetCharacterData(candidate, candidate.CharacterId);
                candidatesManager.Candidates.Add( candidate );

                // Preparation runs after the candidate joins Candidates, because CreateStaff asks
                // the candidate's parent manager for its index to pick staff avatars.
                PrepareCandidate(candidate, data);
            }
        }
        else
        {
            CandidateData candidate1Data = candidateDataSource.GetCandidate1();
            CandidateViewModel candidate1 = CreateCandidate(candidate1Data);
            candidatesManager.Candidates.Add( candidate1 );
            // Same order as the restore path for both candidates: add to Candidates, then prepare.
            PrepareCandidate(candidate1, candidate1Data);

            CandidateData candidate2Data = candidateDataSource.GetCandidate2();
            CandidateViewModel candidate2 = CreateCandidate(candidate2Data);
            candidatesManager.Candidates.Add( candidate2 );
            PrepareCandidate(candidate2, candidate2Data);
        }
   
        // CurrentCandidate stays null until InitialSwitchTurn starts the first turn.
        candidatesManager.CurrentCandidate = null;
        candidatesManager.CampaignManager.Human = candidatesManager.Candidate1;
        candidatesManager.CampaignManager.AI = candidatesManager.Candidate2;
        candidatesManager.CandidateForSetup = candidatesManager.Candidate1;
    }

    public override void InitialSwitchTurn(CandidatesManagerViewModel candidatesManager)
    {
        // Clearing first makes the next assignment a change of value even when Candidate1 was
        // already current.
        candidatesManager.CurrentCandidate = null;
        candidatesManager.CurrentCandidate = candidatesManager.Candidate1;
        
        // Loaded candidates mean a restored game: the list is cleared, and neither command points
        // nor start-of-turn processes run for this first turn.
        if (candidatesManager.LoadedCandidates.Count > 0)
        {
            candidatesManager.ClearLoadedCandidates();
        }  
        else
        {
            AssignCommandPoints(candidatesManager);
            RunStartOfTurnProcesses(candidatesManager.CurrentCandidate);
        }
    }
    
    /// <summary>
    /// Example: if the game variable reads 0, the cache holds 0 and the next call queries again;
    /// once a positive value is read, it is returned with no further queries.
    /// </summary>
    static private int ResolveStartingFunds()
    {
        if (startingFunds <= 0)
        {
            startingFunds = GameVariablesQuery.GetInt(STARTING_FUNDS);
        }
        return startingFunds;
    }

    CandidateViewModel CreateCandidate(CandidateData data)
    {
        CandidateViewModel candidate = candidateController.Create() as CandidateViewModel;
       
        SetCharacterData(candidate, data.CharacterId);

        candidate.Name = data.Name;
        // StartingMoney is a fixed 150000 here, separate from Money, which comes from the
        // StartingFunds game variable; the SetCandidate1StartingFunds and
        // SetCandidateForSetupStartingFunds methods later set both together.
        candidate.StartingMoney = 150000;
        candidate.Money = ResolveStartingFunds();
        candidate.StartingDistrict = data.StartingDistrict;
        candidate.UniqueAction = data.UniqueAction;
       
        // PlayerType holds the value of the game variable whose key the candidate data names.
        candidate.PlayerType = GameVariablesQuery.Get(data.PlayerTypeKey);

        return candidate;
    }

    /// <summary>
    /// Copies each issue's name and value into a new issue view model, then creates every listed
    /// staff member at the candidate's starting district.
    /// </summary>
    void PrepareCandidate(CandidateViewModel candidate, CandidateData data)
    {
        IssueData[] issuesData = data.Issues;

        for (int i = 0; i < issuesData.Length; i++)
        {
            IssueViewModel issue = issueController.CreateIssue();
            issue.Name = issuesData[i].Name;
            issue.Value = issuesData[i].Value;   
                     
            candidate.Issues.Add(issue);
        }
 
        StaffData[] staffsData = data.StaffList;
        
        for (int i = 0; i < staffsData.Length; i++)
        {
            StaffViewModel staff = CreateStaff(candidate, staffsData[i], data.StartingDistrict);
            candidate.StaffList.Add(staff);
        }
    }

    /// <summary>
    /// The Id must be non-empty before the GetCharacterStaticData query fills CharacterData; the
    /// setup methods also use this to reassign a candidate's character.
    /// </summary>
    static void SetCharacterData(CandidateViewModel candidate, string characterId)
    {
        candidate.CharacterId = characterId;
        
        Assertion.AssertNotEmpty(candidate.CharacterId);

        var request = QuerySystem.Start("GetCharacterStaticData");
        request.AddParameter("Id", candidate.CharacterId);
        candidate.CharacterData = QuerySystem.Complete<CharacterStaticData>(request);
    }

    StaffViewModel CreateStaff(CandidateViewModel candidate, StaffData data, string startingDistrict)
    {
        var request = QuerySystem.Start("GetStaffStaticData");

        // Static data is keyed by the staff type's string form, except for CHARACTER staff, whose
        // key is their CharacterAvatar.
        string dataType = data.Type.ToString();
        if (data.Type == StaffType.CHARACTER)
        {
            dataType = data.CharacterAvatar;
        }
        request.AddParameter("Id", dataType);
        StaffStaticData staticData = QuerySystem.Complete<StaffStaticData>(request);

        StaffViewModel staff = staffController.CreateStaff();
        staff.Type = data.Type;
        staff.AbilityDescription = staticData.AbilityDescription;
        staff.Loyalty = data.Loyalty;
        staff.Salary = staticData.Salary;

        staff.MoveSoundSignal = staticData.MoveSoundSignal;
        staff.ResponseSoundSignal = staticData.ResponseSoundSignal;

        // New staff start in the starting district with no moves or actions used, a limit of one
        // of each, and their salary marked paid.
        staff.CurrentDistrict = startingDistrict;
        staff.moveCount = 0;
        staff.maxMoveCount = 1;
        staff.actionCount = 0;
        staff.maxActionCount = 1;
        staff.SalaryPaid = true;

        if (data.Type == StaffType.CHARACTER)
        {
            // If this is a character, then handle names differently.
            staff.Name = data.Name;
        }
        else
        {
            // Non-character staff get a name from the GetNewNameWithProperty query for their type.
            staff.Name = RequestStaffName(data.Type);
        }

        // Both avatars are picked by the owning candidate's index in its manager, and both must be
        // non-empty.
        int candidateIndex = candidate.ParentCandidatesManager.GetCandidateIndex(candidate);
        staff.Avatar = staticData.GetAvatarAt(candidateIndex);
        Assertion.AssertNotEmpty(staff.Avatar);

        staff.CharacterAvatar = staticData.GetCharacterAvatarAt(candidateIndex);
        Assertion.AssertNotEmpty(staff.CharacterAvatar);

        // Adds one bonus view model for each bonus entry in the staff's static data.
        for (int i = 0; i < staticData.BonusCount; i++)
        {
            CandidateBonusData bonusData = staticData.GetBonusAt(i);
            staff.Bonuses.Add(CreateBonus(bonusData));
        }
        
        return staff;
    }

    static public string RequestStaffName(StaffType type)
    {
        var request = QuerySystem.Start("GetNewNameWithProperty");
        request.AddParameter("StaffType", type);
        return QuerySystem.Complete<string>(request);
    }

    private CandidateBonusViewModel CreateBonus(CandidateBonusData data)
    {
        // Created on first use and reused for every later bonus.
        if (candidateBonusCreator == null)
        {
            candidateBonusCreator = new CandidateBonusCreator(CandidateBonusController, parameterController);
        }

        return candidateBonusCreator.Create(data);
    }

    /// <summary>
    /// CurrentCandidate must be set, because ResetCorruptionData is called on it; when it is
    /// Candidate1 the turn passes to Candidate2, and in any other case to Candidate1.
    /// </summary>
    public override void SwitchTurn(CandidatesManagerViewModel candidatesManager)
    {
        CandidateViewModel nextCandidate = null;
        if (candidatesManager.CurrentCandidate == candidatesManager.Candidate1)
        {
            nextCandidate = candidatesManager.Candidate2;
            // This happens only on the hand-off to Candidate2: a negative balance is replaced by
            // that candidate's total daily staff salary. Example: Money -500 with salaries of 300
            // gives Money 300.
            if (candidatesManager.Candidate2.Money < 0)
            {
                candidatesManager.Candidate2.Money = candidatesManager.Candidate2.TotalStaffDailySalary;
            }
        }
        else
        {
            nextCandidate = candidatesManager.Candidate1;
        }
        
        // The outgoing candidate's corruption data is reset before CurrentCandidate changes; the
        // incoming one is reset for the turn, then districts are reset against the new current
        // candidate, and finally its opponent's staff effects are updated.
        candidatesManager.CurrentCandidate.ResetCorruptionData();

        nextCandidate.ResetForTurn();

        candidatesManager.CurrentCandidate = nextCandidate;
        candidatesManager.ParentModelCenter.DistrictsManager.ResetForTurn(candidatesManager.CurrentCandidate);

        candidatesManager.CurrentCandidate.Opponent.UpdateStaffEffectsByOpponent();
    }

    /// <summary>
    /// Runs each process in list order against the given candidate.
    /// </summary>
    private void RunStartOfTurnProcesses(CandidateViewModel candidate)
    {
        for (int i = 0; i < startOfTurnProcessList.Count; i++)
        {
            startOfTurnProcessList[i].Execute(candidate);
        }
    }

    public override void RunStartOfTurnProcesses(CandidatesManagerViewModel candidatesManager)
    {
        RunStartOfTurnProcesses(candidatesManager.CurrentCandidate);
    }

    public override void EndDay(CandidatesManagerViewModel candidatesManager)
    {
        // Sends the campaign manager's EndDay command through campaignManagerController.
        campaignManagerController.ExecuteCommand(candidatesManager.CampaignManager.EndDay);
    }

    public override void AssignCommandPoints(CandidatesManagerViewModel candidatesManager)
    {
        AssignCandidatesCommandPoints(candidatesManager);
    }

    /// <summary>
    /// AddGameEvent runs first, so the tracked command points are the ones held before this
    /// assignment.
    /// </summary>
    void AssignCandidatesCommandPoints(CandidatesManagerViewModel candidatesManager)
    {
        AddGameEvent(candidatesManager);

        // ResolveCommandPoints returns 10 for every week, so this assertion holds.
        int commandPoints = ResolveCommandPoints(candidatesManager.CampaignManager.WeekNumber);
        Assertion.Assert(commandPoints > 0);

        int candidateBonusAmount;
        
        // The second SetCommandPoints call for each candidate overwrites the first, so the final
        // value is base plus the ADD_COMMAND_POINTS total plus the LAZY total. Example: 10 + 2 + 1
        // gives 13.
        candidateBonusAmount = CandidateBonusController.GetTotalBonusAmount(candidatesManager.Candidate1.Bonuses, CandidateBonusType.ADD_COMMAND_POINTS);
        candidateController.SetCommandPoints(candidatesManager.Candidate1, commandPoints + candidateBonusAmount);

        candidateBonusAmount += CandidateBonusController.GetTotalBonusAmount(candidatesManager.Candidate1.Bonuses, CandidateBonusType.LAZY);
        candidateController.SetCommandPoints(candidatesManager.Candidate1, commandPoints + candidateBonusAmount);

        // Candidate2 repeats the same two steps, starting from its own ADD_COMMAND_POINTS total.
        candidateBonusAmount = CandidateBonusController.GetTotalBonusAmount(candidatesManager.Candidate2.Bonuses, CandidateBonusType.ADD_COMMAND_POINTS);
        candidateController.SetCommandPoints(candidatesManager.Candidate2, commandPoints + candidateBonusAmount);

        candidateBonusAmount += CandidateBonusController.GetTotalBonusAmount(candidatesManager.Candidate2.Bonuses, CandidateBonusType.LAZY);
        candidateController.SetCommandPoints(candidatesManager.Candidate2, commandPoints + candidateBonusAmount);
    }

    /// <summary>
    /// Ignores weekNumber and returns 10.
    /// </summary>
    public static int ResolveCommandPoints(int weekNumber)
    {
        return 10;
    }

    /// <summary>
    /// Each candidate is checked on its own: full ownership adds every bonus of the district, and
    /// anything less removes those bonuses by Id, so both candidates lose them while neither holds
    /// the whole district.
    /// </summary>
    public override void ResolveDistrictCaptureEffects(CandidatesManagerViewModel candidatesManager, DistrictViewModel district)
    {
        if (district.IsFullyOwned(candidatesManager.Candidate1.Identifier))
        {
            AddDistrictBonus(candidatesManager.Candidate1, district);
        }
        else
        {
            RemoveDistrictBonus(candidatesManager.Candidate1, district);
        }
        
        if (district.IsFullyOwned(candidatesManager.Candidate2.Identifier))
        {
            AddDistrictBonus(candidatesManager.Candidate2, district);
        }
        else
        {        
            RemoveDistrictBonus(candidatesManager.Candidate2, district);
        }
    }

    void AddDistrictBonus(CandidateViewModel candidate, DistrictViewModel district)
    {
        for (int i = 0; i < district.Bonuses.Count; i++)
        {
            CandidateBonusViewModel bonus = district.Bonuses[i];
            CandidateController.AddBonus(candidate, bonus);
        }
    }

    void RemoveDistrictBonus(CandidateViewModel candidate, DistrictViewModel district)
    {
        for (int i = 0; i < district.Bonuses.Count; i++)
        {
            CandidateBonusViewModel bonus = district.Bonuses[i];
            RemoveBonus(candidate, bonus.Id);
        }
    }

    /// <summary>
    /// Returns at once when the candidate holds no bonus with this Id; otherwise only the first
    /// matching entry is removed.
    /// </summary>
    void RemoveBonus(CandidateViewModel candidate, string bonusId)
    {
        if (candidate.GetBonusById(bonusId) == null)
            return;

        for (int i = 0; i < candidate.Bonuses.Count; i++)
        {
            if (candidate.Bonuses[i].Id.Equals(bonusId))
            {
                candidate.Bonuses.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Both this setter and SetPlayerCharacterId act on CandidateForSetup and dispatch
    /// CANDIDATE_SELECTION_CHANGED after the change.
    /// </summary>
    public override void SetPlayerCandidateName(CandidatesManagerViewModel candidatesManager, string newName)
    {
        candidatesManager.CandidateForSetup.Name = newName;
        GameSignals.CANDIDATE_SELECTION_CHANGED.Dispatch();
    }

    public override void SetPlayerCharacterId(CandidatesManagerViewModel candidatesManager, string characterId)
    {
        SetCharacterData(candidatesManager.CandidateForSetup, characterId);
        GameSignals.CANDIDATE_SELECTION_CHANGED.Dispatch();
    }

    public override void ClearCandidate1Bonus(CandidatesManagerViewModel candidatesManager)
    {
        CandidateViewModel candidate = candidatesManager.Candidate1;
        while (candidate.Bonuses.Count > 0)
        {
            candidate.Bonuses.RemoveAt(0);
        }
    }

    public override void ClearCandidateForSetupBonuses(CandidatesManagerViewModel candidatesManager)
    {
        CandidateViewModel candidate = candidatesManager.CandidateForSetup;
        // A null CandidateForSetup is accepted here and nothing happens; the other setup methods
        // dereference it directly.
        if (candidate == null)
            return;
        
        while (candidate.Bonuses.Count > 0)
        {
            candidate.Bonuses.RemoveAt(0);
        }
    }

    public override void AddCandidate1Bonus(CandidatesManagerViewModel candidatesManager, CandidateBonusViewModel bonus)
    {
        CandidateController.AddBonus(candidatesManager.Candidate1, bonus);
    }

    public override void AddCandidateForSetupBonus(CandidatesManagerViewModel candidatesManager, CandidateBonusViewModel bonus)
    {
        CandidateController.AddBonus(candidatesManager.CandidateForSetup, bonus);
    }

    public override void SetCandidate1UniqueAction(CandidatesManagerViewModel candidatesManager, string uniqueAction)
    {
        candidatesManager.Candidate1.UniqueAction = uniqueAction;
    }

    public override void SetCandidateForSetupUniqueAction(CandidatesManagerViewModel candidatesManager, string uniqueAction)
    {
        candidatesManager.CandidateForSetup.UniqueAction = uniqueAction;
    }

    /// <summary>
    /// Applies only to the current candidate's staff.
    /// </summary>
    public override void MarkAllStaffAsUnpaid(CandidatesManagerViewModel candidatesManager)
    {
        for (int i = 0; i < candidatesManager.CurrentCandidate.StaffList.Count; i++)
        {
            StaffViewModel staff = candidatesManager.CurrentCandidate.StaffList[i];

            // Candidate is paid always.
            if (staff.Type != StaffType.CHARACTER)
            {
                staff.SalaryPaid = false;
            }
        }
    }

    /// <summary>
    /// Assertions check that the staff belongs to the current candidate and that the candidate can
    /// afford the daily salary; the salary is then withdrawn and the staff marked paid.
    /// </summary>
    public override void PaySalary(CandidatesManagerViewModel candidatesManager, StaffViewModel staff)
    {
        Assertion.Assert(candidatesManager.CurrentCandidate == staff.ParentCandidate);

        int payment = staff.DailySalary;
        Assertion.Assert(candidatesManager.CurrentCandidate.CanAfford(payment));
        candidatesManager.CurrentCandidate.Withdraw(payment);

        staff.SalaryPaid = true;
    }

    /// <summary>
    /// Each earlier replacement adds 0.25 to a multiplier on twice the daily salary, and the result
    /// is truncated to an int. Example: a salary of 101 with one replacement gives 202 × 1.25 =
    /// 252.5, returned as 252.
    /// </summary>
    static public int ResolveReplacementCost(StaffViewModel staff)
    {
        CandidateViewModel candidate = staff.ParentCandidate;

        float multiplier = 1f;

        multiplier += 0.25f * candidate.ReplaceStaffCount;

        // Double the staff salary for replacement cost.
        float staffCost = (staff.DailySalary * 2) * multiplier;

        return (int) staffCost;
    }

    public override void ConsumeAction(CandidatesManagerViewModel candidatesManager, StaffViewModel staff)
    {
        staff.ConsumeAction();
    }

    /// <summary>
    /// Builds a tracker event holding the day number and, for both candidates, money, summed
    /// reputation and current command points, then passes it to the game tracker.
    /// </summary>
    void AddGameEvent(CandidatesManagerViewModel candidatesManager)
    {
        GameTrackerViewModel gameTracker = Container.Resolve<GameTrackerViewModel>("GameTracker");

        GameEventViewModel gameEvent = gameEventController.CreateGameEvent();
        PropertyViewModel day = propertyController.CreateProperty();
        PropertyViewModel player1Gold = propertyController.CreateProperty();
        player1Gold.Key = "Candidate1Gold";
        player1Gold.Value = candidatesManager.Candidate1.Money.ToString();

        PropertyViewModel player2Gold = propertyController.CreateProperty();
        player2Gold.Key = "Candidate2Gold";
        player2Gold.Value = candidatesManager.Candidate2.Money.ToString();

        PropertyViewModel player1Reputation = propertyController.CreateProperty();
        player1Reputation.Key = "Candidate1Reputation";
        int score1 = 0;

        PropertyViewModel player2Reputation = propertyController.CreateProperty();
        player2Reputation.Key = "candidate2Reputation";
        int score2 = 0;

        DistrictsManagerViewModel districtsManager = Container.Resolve<DistrictsManagerViewModel>("DistrictsManager");
        // Entry 0 of each ReputationCollection adds to Candidate1's score and entry 1 to
        // Candidate2's, over all Districts; districts with an empty collection are skipped, and a
        // non-empty one needs at least two entries. Example: districts holding 3,5 and 4,1 give 7
        // and 6.
        for (int i = 0; i < districtsManager.Districts.Count; i++)
        {
            DistrictViewModel district = districtsManager.Districts[i];
    
            if(district.ReputationCollection.Count > 0)
            {
                score1 = score1 + district.ReputationCollection[0].Value;
                score2 = score2 + district.ReputationCollection[1].Value;                
            }
        }

        player1Reputation.Value = score1.ToString();
        player2Reputation.Value = score2.ToString();

        PropertyViewModel player1CommandPoints = propertyController.CreateProperty();
        player1CommandPoints.Key = "Candidate1CP";
        player1CommandPoints.Value = candidatesManager.Candidate1.CommandPoints.ToString();

        PropertyViewModel player2CommandPoints = propertyController.CreateProperty();
        player2CommandPoints.Key = "Candidate2CP";
        player2CommandPoints.Value = candidatesManager.Candidate2.CommandPoints.ToString();
            
        // The day property is built directly, takes its value from the GetDayNumber query, and is
        // added before the other six.
        PropertyViewModel dayPropertyVM = new PropertyViewModel();
        int day_val = QuerySystem.Query<int>("GetDayNumber");
        dayPropertyVM.Key = "Day";
        dayPropertyVM.Value = day_val.ToString();

        gameEvent.Properties.Add(dayPropertyVM);
        gameEvent.Properties.Add(player1Gold);
        gameEvent.Properties.Add(player2Gold);
        gameEvent.Properties.Add(player1Reputation);
        gameEvent.Properties.Add(player2Reputation);
        gameEvent.Properties.Add(player1CommandPoints);
        gameEvent.Properties.Add(player2CommandPoints);
        
     
        gameTrackerController.AddGameEvent(gameTracker, gameEvent);

    }

    /// <summary>
    /// This setter and SetCandidateForSetupStartingFunds both set StartingMoney and Money to the
    /// same value.
    /// </summary>
    public override void SetCandidate1StartingFunds(CandidatesManagerViewModel candidatesManager, int startingFunds)
    {
        candidatesManager.Candidate1.StartingMoney = startingFunds;
        candidatesManager.Candidate1.Money = startingFunds;
    }

    public override void SetCandidateForSetupStartingFunds(CandidatesManagerViewModel candidatesManager, int startingFunds)
    {
        candidatesManager.CandidateForSetup.StartingMoney = startingFunds;
        candidatesManager.CandidateForSetup.Money = startingFunds;
    }

    public override void SetCandidateForSetup(CandidatesManagerViewModel candidatesManager, CandidateViewModel candidate)
    {
        candidatesManager.CandidateForSetup = candidate;
    }

    /// <summary>
    /// The setup stage only moves forward: with stage 2 stored, a call with 1 leaves 2, and a call
    /// with 3 stores 3.
    /// </summary>
    public override void SetCandidateForSetupStage(CandidatesManagerViewModel candidatesManager, int stage)
    {
        if (stage > candidatesManager.CandidateForSetup.SetupStage)
        {
            candidatesManager.CandidateForSetup.SetupStage = stage;
        }
    }

    /// <summary>
    /// Empties the setup candidate's trait list from the front; AddCandidateForSetupTrait appends
    /// without checking for duplicates.
    /// </summary>
    public override void ClearCandidateForSetupTraits(CandidatesManagerViewModel candidatesManager)
    {
        while(candidatesManager.CandidateForSetup.Traits.Count > 0)
        {
            candidatesManager.CandidateForSetup.Traits.RemoveAt(0);
        }
    }

    public override void AddCandidateForSetupTrait(CandidatesManagerViewModel candidatesManager, string trait)
    {
        candidatesManager.CandidateForSetup.Traits.Add(trait);
    }

}
