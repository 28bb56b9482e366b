/*
 * Rolls for scandals, reveals them and applies their penalties for a candidate in a district.
 * CommitScandalWithChance rolls against a chance that is read once from game variables and then
 * cached. TryRevealUnchecked turns each unchecked scandal into a token and rolls against a
 * discovery chance that grows by 10 points per token plus candidate bonuses. On the first hit,
 * ApplyPenalties lowers every patron relationship through PatronController and the reputation
 * through DistrictController, then posts one scandal notification. The random generator is
 * resolved lazily from the container unless a caller passes its own.
 */
using Game;
using UnityEngine;
using Common.Query;


public class ScandalController : ScandalControllerBase
{
	// Constants
	private const string CHANCE_TO_GENERATE_SCANDAL = "ChanceToGenerateScandal";
    private const int MAX_DICE_ROLL = 100;
    
    // Penalty variables
    private const float REPUTATION_PENALTY_MULTIPLIER = 0.05f;
	private const float RELATIONSHIP_PENALTY_MULTIPLIER = 0.06f;
	/// <summary>
	/// int.MinValue marks the chance as not yet read. Any negative value makes
	/// CommitScandalWithChance reload it from game variables.
	/// </summary>
	private int chanceToGenerateScandal = int.MinValue;
	
	// Properties
	[Inject]
	public PenaltyController penaltyController { get; set; }
	[Inject]
	public NotificationCenterController notificationCenterController { get; set; }
	[Inject]
	public ScandalNotificationController scandalNotificationController { get; set; }
	[Inject]
	public ScandalRelationshipNotificationController scandalRelationshipNotificationController { get; set; }
	[Inject]
	public DistrictController districtController { get; set; }
	[Inject]
	public PatronController patronController { get; set; }
	private Game.IRandomNumberGenerator randomGenerator;
	
	public override void InitializeScandal(ScandalViewModel scandal)
	{
		scandal.UncheckedCount = 0;
		scandal.TokenCount = 0;
	}

	public override void CommitScandalWithChance(ScandalViewModel scandal)
	{
		if (this.chanceToGenerateScandal < 0)
		{
			// Reset the scandal chance based on game variables
			float chance = GameVariablesQuery.GetFloat(ScandalController.CHANCE_TO_GENERATE_SCANDAL);
			// The game variable is a fraction scaled to whole percent. For example, 0.25 becomes
			// 25, and a roll at or below 25 commits the scandal. The value then stays cached for
			// the lifetime of this controller.
			this.chanceToGenerateScandal = Mathf.FloorToInt(100 * chance);
		}
		
		// [SOURCE] Spin the wheel 
		int diceRoll = this.RandomGenerator.Range(1, MAX_DICE_ROLL + 1);
		
		if (diceRoll <= this.chanceToGenerateScandal)
		{
			CommitScandal(scandal);
		}
	}

	public override void CommitScandal(ScandalViewModel scandal)
	{
		scandal.Commit();
	}

	public override void ProcessUnchecked(ScandalViewModel scandal)
	{
		// The daily path uses the controller's own generator and passes true, so the
		// DailyScandalCheck signals fire around any penalty.
		TryRevealUnchecked(scandal, RandomGenerator, true);
	}
	
    /// <summary>
    /// A single instance is shared by every patron update. CandidateId, ChangeValue and IsSilent
    /// are all set before each UpdateRelationship call, so nothing carries over from the previous
    /// patron.
    /// </summary>
    private UpdateRelationshipParams updateRelationshipParams = new UpdateRelationshipParams();

    /// <summary>
    /// Returns false at once when nothing is unchecked. Each unchecked scandal adds one token
    /// before its roll, so with TokenCount 2 and UncheckedCount 3 the rolls use 3, 4 and 5 tokens.
    /// The loop stops at the first discovery, and the token count at that point becomes the scandal
    /// level.
    /// </summary>
    public bool TryRevealUnchecked(ScandalViewModel scandal, IRandomNumberGenerator random, bool dailyScandalCheck)
    {
        if (scandal.UncheckedCount == 0)
			return false;

        int tokenCount = scandal.TokenCount;
        bool scandalFound = false;
		
        for (int i = 0; i < scandal.UncheckedCount; i++)
        {
            tokenCount += 1;
            int diceResult = random.Range(1, MAX_DICE_ROLL + 1);
			
			// [SOURCE] Determine the penalty count
            int discoveryChance = ComputeDiscoveryChance(tokenCount, scandal.CandidateId);

            if (diceResult <= discoveryChance)
            {	
                this.ApplyPenalties(scandal, tokenCount, dailyScandalCheck);
                scandalFound = true;
                break;
            }
        }

        // TokenCount grows by the full unchecked count, and unchecked scandals are cleared,
        // whether or not the loop broke early.
        scandal.TokenCount += scandal.UncheckedCount;
        scandal.UncheckedCount = 0;

        return scandalFound;
    }

    /// <summary>
    /// Calculates the chance this scandal gets discovered on the NEXT check.
    /// </summary>
    public static int ComputeDiscoveryChance(int tokenCount, string candidateId)
    {
		// Applies 10 points per token, plus the bonus modifier, with no cap. For example, 3 tokens
		// with a candidate bonus rate of 0.1 give 30 + 10 = 40, so a roll of 40 or less discovers
		// the scandal.
		int chanceFromPenalty = tokenCount * 10;
		int chanceFromModifier = ResolveChanceModifier(candidateId);
		
		int total = chanceFromPenalty + chanceFromModifier;
		return total;
    }
	
	/// <summary>
	/// Looks the candidate up through the query system. It adds the candidate's SCANDAL_CHECK bonus
	/// rate and the opponent's OPPONENT_SCANDAL_CHECK rate, each floored to whole percent, so a
	/// rate of 0.125 adds 12.
	/// </summary>
	private static int ResolveChanceModifier(string candidateId)
	{
		// Get the candidate 
		IQueryRequest request = QuerySystem.Start("GetCandidateViewModel");
		request.AddParameter("CandidateId", candidateId);
		CandidateViewModel candidate = QuerySystem.Complete<CandidateViewModel>(request);
		
		// Run through candidate bonuses
        int modifier = 0;
		
		// CANDIDATE SCANDAL DISCOVERY BONUS
		float selfBonusRate = CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, CandidateBonusType.SCANDAL_CHECK);
		modifier += Mathf.FloorToInt(100 * selfBonusRate);
		
		// OPPONENT SCANDAL DISCOVERY BONUS - BeAware
		float opponentBonusRate = CandidateBonusController.GetTotalBonusRate(candidate.Opponent.Bonuses, CandidateBonusType.OPPONENT_SCANDAL_CHECK);
		modifier += Mathf.FloorToInt(100 * opponentBonusRate);
		
		return modifier;
	}
	
    /// <summary>
    /// Before and after DailyScandalCheck signals go to both the candidate and the opponent, and
    /// only on the daily check. Patron penalties are applied before the reputation penalty. The
    /// notification is posted only after both penalties are applied.
    /// </summary>
    private void ApplyPenalties(ScandalViewModel scandal, int scandalCount, bool dailyScandalCheck)
    {
		CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(scandal.CandidateId);
		
		// Dispatch any pre pass-trough action signal (BeAware effect)
		if (dailyScandalCheck)
		{
			CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "DailyScandalCheck", candidate, scandal.ParentDistrict);
			CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "DailyScandalCheck", candidate.Opponent, scandal.ParentDistrict);
		}
		
        // [SOURCE] Create notification
		ScandalNotificationViewModel scandalNotification = this.scandalNotificationController.CreateScandalNotification();
		scandalNotification.DistrictId = scandal.ParentDistrict.Identifier;
		scandalNotification.CandidateId = scandal.CandidateId;
		scandalNotification.ScandalLevel = scandalCount;

		// manually iterating through collections instead of using Linq to avoid massive  memory problem on mobile.
		ApplyPatronsPenalty(scandal, scandalNotification);


		// Get reputation of the candidate
		// [SOURCE] Apply reputation penalty
		ReputationViewModel reputation = scandal.ParentDistrict.FindReputation(scandal.CandidateId);
		// The penalty is clamped to the current reputation, so the decrease cannot exceed it.
		int reputationPenalty = ComputeReputationPenalty(reputation, scandalCount);
		if (reputationPenalty > reputation.Value)
		    reputationPenalty = reputation.Value;
		scandalNotification.ReputationPenalty = reputationPenalty;
		// Read before the silent decrease, so the notification shows the reputation as it was
		// before the penalty.
		scandalNotification.PreviousReputation = reputation.Value; // set previous value for notification purpose
		districtController.DecreaseReputation(scandal.ParentDistrict, scandal.CandidateId, reputationPenalty, true); // silent

		notificationCenterController.AddScandal(scandalNotification);
		
		// Dispatch any post pass-trough action signal (BeAware effect)
		if (dailyScandalCheck)
		{
			CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "DailyScandalCheck", candidate, scandal.ParentDistrict);
			CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "DailyScandalCheck", candidate.Opponent, scandal.ParentDistrict);
		}
	}

    /// <summary>
    /// The cast truncates. For example, reputation 50 with scandal count 3 gives 50 × 0.15 = 7.5,
    /// which becomes 7.
    /// </summary>
    public static int ComputeReputationPenalty(ReputationViewModel reputation, int scandalCount)
    {
        float penalty = reputation.Value * (scandalCount * REPUTATION_PENALTY_MULTIPLIER);
        return (int)penalty;
    }

    /// <summary>
    /// The rate uses scandal.DisplayCount, not the token count used for reputation. With
    /// DisplayCount 2 the rate is 0.12, so a relationship of 70 loses (int)8.4 = 8. Each update is
    /// non-silent, so PatronController may also raise its own relationship notifications.
    /// </summary>
    private void ApplyPatronsPenalty(ScandalViewModel scandal, ScandalNotificationViewModel scandalNotif)
    {
        // [SOURCE] Compute relationship penalty
		float relationshipRate = RELATIONSHIP_PENALTY_MULTIPLIER * scandal.DisplayCount;
        
		for (int i = 0; i < scandal.ParentDistrict.Patrons.Count; i++)
		{
			PatronViewModel patron = scandal.ParentDistrict.Patrons[i];
			
			ScandalRelationshipNotificationViewModel notif = this.scandalRelationshipNotificationController.CreateScandalRelationshipNotification();
			notif.PatronIdentifier = patron.Identifier;

			RelationshipViewModel relationship = patron.FindRelationship(scandal.CandidateId);
			int relationshipPenalty = (int)(relationship.Value * relationshipRate);

			notif.PreviousValue = relationship.Value; // set previous value for notification purpose
			notif.Penalty = relationshipPenalty;

			// Manually add the notif to the header instead of the notification center
			scandalNotif.Relationships.Add(notif);


			// [SOURCE] Apply relationship penalty
			this.updateRelationshipParams.CandidateId = scandal.CandidateId;
			// The change is negated because UpdateRelationship adds ChangeValue to the
			// relationship.
			this.updateRelationshipParams.ChangeValue = -relationshipPenalty;
			this.updateRelationshipParams.IsSilent = false;
			this.patronController.UpdateRelationship(patron, this.updateRelationshipParams);
		}
    }
	
	/// <summary>
	/// Receives the current RandomGenerator, or create a default RandomGenerator if it was not already initialized
	/// </summary>
	/// <value>The RandomGenerator.</value>
	private Game.IRandomNumberGenerator RandomGenerator
	{
		// Resolved from the container on first use and reused afterwards. TryRevealUnchecked can
		// still be given a different generator by its caller.
		get
		{
			if (this.randomGenerator == null)
				this.randomGenerator = this.Container.Resolve<Game.IRandomNumberGenerator>();
			return this.randomGenerator;
		}
	}
	
	/// <summary>
	/// Clears both counters and SetupFinalized.
	/// </summary>
	public override void Reset(ScandalViewModel scandal)
	{
		scandal.TokenCount = 0;
		scandal.UncheckedCount = 0;
		scandal.SetupFinalized = false;
	}

}
