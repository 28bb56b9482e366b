/*
 * Sets up and maintains district view models for a game with two candidates. PrepareDistrict fills
 * a new district from its data: concerns, neighbors, one last-day action, action count and visit
 * entry per candidate, three patrons, bonuses and default prices. Default prices are read from
 * game variables once and cached in instance fields for later districts. During play,
 * IncreaseReputation and DecreaseReputation shift reputation within the district's population.
 * Each then calls ProcessAcquisition, which compares previous and current ownership and queues
 * acquisition notifications. ResetOnEndTurn counts down a block placed by the current candidate.
 */
using System;

public class DistrictController : DistrictControllerBase
{
    [Inject]
    public ReputationController reputationController { get; set; }

    [Inject]
    public CandidateBonusController candidateBonusController { get; set; }

    [Inject]
    public ParameterController parameterController { get; set; }

    [Inject]
    public NotificationCenterController notificationCenterController { get; set; }

    [Inject]
    public DistrictAcquisitionNotificationController districtAcquisitionController { get; set; }

    private Game.ICandidateDataSource candidateDataSource;

    private const string DEFAULT_CAMPAIGN_PRICE = "DefaultCampaignPrice";

    private const string DEFAULT_DECIDED_CAMPAIGN_PRICE = "DefaultCampaignPrice";

    private const string DEFAULT_BRIBE_PRICE = "DefaultBribePrice";

    private const string DEFAULT_DECIDED_BRIBE_PRICE = "DefaultDecidedBribePrice";

    /// <summary>
    /// Cached default prices. int.MinValue marks a price not yet loaded, and any value at or below
    /// zero is reloaded in PrepareDistrict.
    /// </summary>
    private int defaultCampaignPrice = int.MinValue;

    private int defaultDecidedCampaignPrice = int.MinValue;

    private int defaultBribePrice = int.MinValue;

    private int defaultDecidedBribePrice = int.MinValue;

    public override void InitializeDistrict(DistrictViewModel district)
    {
    }

    /// <summary>
    /// Empties the reputation, scandal, funds, action count and visit collections one element at a
    /// time from the front. Concerns, neighbors, patrons, bonuses and last-day actions are not
    /// touched here.
    /// </summary>
    public override void Clear(DistrictViewModel district)
    {
        while (district.ReputationCollection.Count > 0)
        {
            district.ReputationCollection.RemoveAt(0);
        }

        while (district.Scandals.Count > 0)
        {
            district.Scandals.RemoveAt(0);
        }

        while (district.Funds.Count > 0)
        {
            district.Funds.RemoveAt(0);
        }

        while (district.ActionCount.Count > 0)
        {
            district.ActionCount.RemoveAt(0);
        }

        while (district.Visits.Count > 0)
        {
            district.Visits.RemoveAt(0);
        }
    }

    public void PrepareDistrict(DistrictViewModel district, Game.DistrictData districtData, string districtSet)
    {
        district.RawData = districtData;

        district.DistrictSet = districtSet;

        district.Name = districtData.DisplayName;

        foreach (Game.ConcernData concern in districtData.Concerns)
        {
            ConcernViewModel concernModel = ConcernController.CreateConcern(concern.Name, concern.Value);

            district.Concerns.Add(concernModel);
        }

        // Both candidates must already exist in the manager chain, because their identifiers are
        // read and asserted non-empty before any per-candidate entry is created.
        string[] candidateIds =
        {
            district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate1.Identifier,
            district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate2.Identifier
        };
        Assertion.AssertNotEmpty(candidateIds[0]);
        Assertion.AssertNotEmpty(candidateIds[1]);

        // A district may not list itself as a neighbor; each entry is checked before it is added.
        foreach (string neighbor in districtData.Neighbors)
        {
            Assertion.Assert(!neighbor.Equals(district.Identifier));
            district.Neighbors.Add(neighbor);
        }

        // Per-candidate entries are added in the same order, Candidate1 then Candidate2, here and
        // in PrepareVisitModels.
        for (int i = 0; i < candidateIds.Length; i++)
        {
            district.LastDayActions.Add(CreateLastDayAction(candidateIds[i]));
        }

        for (int i = 0; i < candidateIds.Length; i++)
        {
            district.ActionCount.Add(CreateActionCount(candidateIds[i]));
        }

        PreparePatrons(district, districtData, candidateIds[0], candidateIds[1]);

        foreach (Game.CandidateBonusData bonus in districtData.Bonuses)
        {
            CandidateBonusViewModel bonusModel = candidateBonusController.CreateCandidateBonus(bonus);
            district.Bonuses.Add(bonusModel);
        }

        // The game variable is loaded only while the cache is not positive, and it is asserted
        // positive, so a zero or missing value fails here instead of becoming a price.
        if (defaultCampaignPrice <= 0)
        {
            defaultCampaignPrice = ResolveDefaultCampaignPrice();
            Assertion.Assert(defaultCampaignPrice > 0);
        }
        district.CampaignPrice = defaultCampaignPrice;
        Assertion.Assert(district.CampaignPrice > 0);

        if (defaultDecidedCampaignPrice <= 0)
        {
            defaultDecidedCampaignPrice = ResolveDefaultDecidedCampaignPrice();
            Assertion.Assert(defaultDecidedCampaignPrice > 0);
        }
        district.DecidedCampaignPrice = defaultDecidedCampaignPrice;

        if (defaultBribePrice <= 0)
        {
            defaultBribePrice = ResolveDefaultBribePrice();
            Assertion.Assert(defaultBribePrice > 0);
        }

        district.BribePrice = defaultBribePrice;
        Assertion.Assert(district.BribePrice > 0);

        if (defaultDecidedBribePrice <= 0)
        {
            defaultDecidedBribePrice = ResolveDefaultDecidedBribePrice();
            Assertion.Assert(defaultDecidedBribePrice > 0);
        }

        district.DecidedBribePrice = defaultDecidedBribePrice;

        PrepareVisitModels(district, candidateIds);
    }

    /// <summary>
    /// Always creates Funds, Influence and Popularity patrons, then for each patron entry in the
    /// data sets that patron's avatar. Its name is set from the enum value, so the Funds patron is
    /// named "Funds".
    /// </summary>
    private void PreparePatrons(DistrictViewModel district, Game.DistrictData data, string candidateId1, string candidateId2)
    {
        AddPatron(district, PatronType.Funds, candidateId1, candidateId2);
        AddPatron(district, PatronType.Influence, candidateId1, candidateId2);
        AddPatron(district, PatronType.Popularity, candidateId1, candidateId2);

        foreach (Game.PatronData patronData in data.Patrons)
        {
            PatronViewModel patronModel = district.FindPatronByType(patronData.Type);
            patronModel.Name = patronModel.Type.ToString();
            patronModel.AvatarId = patronData.AvatarId;
        }
    }

    public override void Prepare(DistrictViewModel district)
    {

    }

    /// <summary>
    /// These resolvers read the game variable on every call; caching happens only in
    /// PrepareDistrict's fields.
    /// </summary>
    public static int ResolveDefaultCampaignPrice()
    {
        return Game.GameVariablesQuery.GetInt(DEFAULT_CAMPAIGN_PRICE);
    }

    public static int ResolveDefaultDecidedCampaignPrice()
    {
        return Game.GameVariablesQuery.GetInt(DEFAULT_CAMPAIGN_PRICE);
    }

    public static int ResolveDefaultBribePrice()
    {
        return Game.GameVariablesQuery.GetInt(DEFAULT_BRIBE_PRICE);
    }

    public static int ResolveDefaultDecidedBribePrice()
    {
        return Game.GameVariablesQuery.GetInt(DEFAULT_DECIDED_BRIBE_PRICE);
    }

    public ReputationViewModel CreateReputation(string candidateId, int value)
    {
        ReputationViewModel reputation = reputationController.CreateReputation();
        reputation.CandidateId = candidateId;
        reputation.Value = value;
        return reputation;
    }

    private LastDayActionViewModel CreateLastDayAction(string candidateName)
    {
        LastDayActionViewModel lastDayAction = LastDayActionController.CreateLastDayAction();
        lastDayAction.CandidateName = candidateName;
        return lastDayAction;
    }

    private ActionCountViewModel CreateActionCount(string candidateName)
    {
        ActionCountViewModel actionCount = ActionCountController.CreateActionCount();
        actionCount.CandidateId = candidateName;
        return actionCount;
    }

    /// <summary>
    /// Both relationships start at 50, so a new patron favours neither candidate.
    /// </summary>
    private void AddPatron(DistrictViewModel district, PatronType type, string candidate1, string candidate2)
    {
        PatronViewModel patron = PatronController.CreatePatron();
        patron.Type = type;

        RelationshipViewModel relationship1 = PatronController.RelationshipController.CreateRelationship();
        relationship1.Value = 50;
        relationship1.CandidateId = candidate1;
        patron.Relations.Add(relationship1);

        RelationshipViewModel relationship2 = PatronController.RelationshipController.CreateRelationship();
        relationship2.Value = 50;
        relationship2.CandidateId = candidate2;
        patron.Relations.Add(relationship2);

        district.Patrons.Add(patron);
    }

    public ScandalViewModel CreateScandal(string candidateId, int index)
    {
        ScandalViewModel scandal = ScandalController.CreateScandal();
        scandal.CandidateId = candidateId;
        scandal.Index = index;
        return scandal;
    }

    /// <summary>
    /// The limit reads the district's Funds patron, so patrons must be prepared before funds are
    /// created. Available funds start at the full limit.
    /// </summary>
    public FundsViewModel CreateFunds(string candidateId, DistrictViewModel district)
    {
        FundsViewModel funds = FundsController.CreateFunds();
        funds.CandidateId = candidateId;
        funds.Limit = FundsController.ResolveLimit(funds, district);
        funds.Available = funds.Limit;
        return funds;
    }

    public void UseFunds(DistrictViewModel district, string candidateId, int decreaseValue)
    {
        FundsViewModel funds = district.FindFunds(candidateId);
        funds.UseAvailableFunds(decreaseValue);
    }

    /// <summary>
    /// Only the candidate named in BlockedBy counts the block down, at the end of their own turn. A
    /// count of 2 becomes 1, then 0, and at 0 the block is removed; a count already at 0 is
    /// unmarked without being decremented.
    /// </summary>
    public override void ResetOnEndTurn(DistrictViewModel district, CandidateViewModel currentCandidate)
    {
        base.ResetOnEndTurn(district, currentCandidate);
        if (district.Blocked && district.BlockedBy.Equals(currentCandidate.Name))
        {
            if (district.BlockedCount > 0)
            {
                district.BlockedCount--;
            }

            if (district.BlockedCount <= 0)
            {
                district.UnmarkAsBlocked();
            }
        }
    }

    /// <summary>
    /// Reputation is capped by population: a gain first fills free space, then takes the rest from
    /// the opponent. With population 100, own 40 and opponent 50, 10 is free. A request of 30
    /// raises own to 70 and lowers the opponent by 20 to 30. A request of 80 is cut to 60, leaving
    /// the opponent at 0.
    /// </summary>
    public void IncreaseReputation(DistrictViewModel district, string candidateId, int increaseValue, bool isSilent = false)
    {
        ReputationViewModel reputation = district.FindReputation(candidateId);
        ReputationViewModel opponentReputation = district.FindOpponentReputation(candidateId);

        int availableSpace = district.Population - (reputation.Value + opponentReputation.Value);
        // The two candidates' reputations together must never exceed the population.
        Assertion.Assert(availableSpace >= 0);
        int maxValue = increaseValue;
        if (maxValue > availableSpace + opponentReputation.Value)
        {
            maxValue = availableSpace + opponentReputation.Value;
        }
        if(isSilent)
        {
            reputationController.IncreaseSilently(reputation, maxValue);
        }
        else
        {
            reputationController.Increase(reputation, maxValue);
        }
        // Called on the opponent before its possible decrease below; ProcessAcquisition later
        // compares the opponent's PreviousValue with its Value.
        opponentReputation.UpdatePreviousValue();

        if (availableSpace < maxValue)
        {
            reputationController.Decrease(opponentReputation, maxValue - availableSpace);
        }

        // Both candidates are checked, because one candidate's gain can cost the other ownership.
        if (maxValue > 0)
        {
            ProcessAcquisition(district, candidateId);
            ProcessAcquisition(district, opponentReputation.CandidateId);
        }
    }

    /// <summary>
    /// Lowers only this candidate's reputation. The freed amount is not given to the opponent, and
    /// only this candidate is checked for a change of ownership.
    /// </summary>
    public void DecreaseReputation(DistrictViewModel district, string candidateId, int decreaseValue, bool isSilent = false)
    {
        ReputationViewModel reputation = district.FindReputation(candidateId);
        if (isSilent)
        {
            reputationController.DecreaseSilently(reputation, decreaseValue);
        }
        else
        {
            reputationController.Decrease(reputation, decreaseValue);
        }

        ReputationViewModel opponentReputation = district.FindOpponentReputation(candidateId);
        opponentReputation.UpdatePreviousValue();

        if (decreaseValue > 0)
        {
            ProcessAcquisition(district, candidateId);
        }
    }

    /// <summary>
    /// Queues a notification when ownership judged at PreviousValue differs from ownership at
    /// Value, or when fully-owned status flipped. Districts with no reputation entries are skipped.
    /// </summary>
    public override void ProcessAcquisition(DistrictViewModel district, string candidateId)
    {
        if (district.ReputationCollection.Count == 0) return;
        ReputationViewModel reputation = district.FindReputation(candidateId);
        bool previouslyOwned = reputation.DoesOwnDistrict(reputation.PreviousValue);
        bool presentlyOwned = reputation.DoesOwnDistrict(reputation.Value);
        bool fullyOwnedStatusChanged = DidFullyOwnedStatusChanged(district, candidateId);
        if ((previouslyOwned != presentlyOwned) || fullyOwnedStatusChanged)
        {
            DistrictAcquisitionNotificationViewModel notification = districtAcquisitionController.CreateDistrictAcquisitionNotification();
            notification.DistrictId = district.Identifier;
            notification.CandidateId = candidateId;
            notification.CandidateReputation = reputation.Value;
            notification.OpponentReputation = reputation.Opponent.Value;
            notification.Won = presentlyOwned;
            notification.FullyOwnedChanged = fullyOwnedStatusChanged;
            notificationCenterController.AddDistrictAcquisition(notification);
        }
    }

    /// <summary>
    /// Same as ProcessAcquisition, but reacts only to a change in fully-owned status, and Won
    /// reports the current fully-owned state.
    /// </summary>
    public override void ProcessFullyOwnedAcquisition(DistrictViewModel district, string candidateId)
    {
        if (district.ReputationCollection.Count == 0) return;
        bool fullyOwnedStatusChanged = DidFullyOwnedStatusChanged(district, candidateId);
        if (fullyOwnedStatusChanged)
        {
            DistrictAcquisitionNotificationViewModel notification = districtAcquisitionController.CreateDistrictAcquisitionNotification();
            notification.DistrictId = district.Identifier;
            notification.CandidateId = candidateId;
            ReputationViewModel reputation = district.FindReputation(candidateId);
            notification.CandidateReputation = reputation.Value;
            notification.OpponentReputation = reputation.Opponent.Value;
            notification.Won = district.IsFullyOwned(candidateId);
            notification.FullyOwnedChanged = fullyOwnedStatusChanged;
            notificationCenterController.AddDistrictAcquisition(notification);
        }
    }

    /// <summary>
    /// True when the previous and current fully-owned checks disagree, in either direction.
    /// </summary>
    private bool DidFullyOwnedStatusChanged(DistrictViewModel district, string candidateId)
    {
        bool previouslyFullyOwned = district.IsPreviouslyFullyOwned(candidateId);
        bool isFullyOwned = district.IsFullyOwned(candidateId);
        return !(previouslyFullyOwned == isFullyOwned);
    }

    /// <summary>
    /// Each candidate gets one visit entry whose count starts at 0.
    /// </summary>
    private void PrepareVisitModels(DistrictViewModel district, string[] candidateIds)
    {
        for (int candidateCount = 0; candidateCount < candidateIds.Length; candidateCount++)
        {
            VisitViewModel visitModel = VisitController.CreateVisit();
            visitModel.CandidateId = candidateIds[candidateCount];
            visitModel.Count = 0;
            district.Visits.Add(visitModel);
        }
    }

    /// <summary>
    /// Passes every reputation entry in the district to the reputation controller's notification
    /// check.
    /// </summary>
    public override void CheckForNotifications(DistrictViewModel district)
    {
        for (int i = 0; i < district.ReputationCollection.Count; i++)
        {
            reputationController.CheckForNotifications(district.ReputationCollection[i]);
        }
    }
}
