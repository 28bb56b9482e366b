/*
 * Holds the state of one election district and answers queries about it: which candidate's
 * reputation passes the ownership thresholds, which concerns and patrons it has, and how
 * reputation maps to an overlay effect. Most queries are linear scans over observable collections
 * such as concerns, reputations, patrons, scandals, funds and visits. Several methods build on
 * others: the ownership tests start from FindReputation and the patron averages. Scalar state
 * lives in observable holders exposed both as plain values and as P<T> accessors. Commands are
 * created with this instance as sender, and the collection-changed handlers point each added child
 * item's ParentDistrict back here.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using Game;

using Common.Utils;

public class DistrictViewModel : DistrictViewModelBase
{
	#region Constants

	/// <summary>
	/// Effect per reputation level, indexed by the result of ResolveReputationLevel. Its ten
	/// entries match the ten levels that method can return (0 to 9), so the lookup in
	/// ResolveReputationEffect stays inside the array. Effects fall from 2 at the lowest levels to
	/// -2 at the highest.
	/// </summary>
	private static readonly int[] REPUTATION_OVERLAY_EFFECT_PER_LEVEL = new int[]{
    2,
    2,
    1,
    1,
    0,
    0,
    -1,
    -1,
    -2,
    -2
    };

	#endregion

	// Internal

	private CandidatesManagerViewModel _ParentCandidatesManager;
	/// <summary>
	/// These back-references to owning view models are set through the Parent* properties below;
	/// Write and Read do not touch them.
	/// </summary>
	private CampaignViewModel _ParentCampaign;
	private SortieViewModel _ParentSortie;
	private DistrictSelectionManagerViewModel _ParentDistrictSelectionManager;
	private BribeViewModel _ParentBribe;
	private LastDaySettingsViewModel _ParentLastDaySettings;
	private BlockadeViewModel _ParentBlockade;
	private StaffActionViewModel _ParentStaffAction;
	/// <summary>
	/// FindActionCount and AddAction reach the candidates through this reference, so it must be set
	/// before either is called.
	/// </summary>
	private DistrictsManagerViewModel _ParentDistrictsManager;
	private ReputationDecayViewModel _ParentReputationDecay;

	/// <summary>
	/// Election-day actions kept only in memory: unlike the observable collections, this list is
	/// not part of Write, Read or FillProperties. It is reached only through AddElectionDayAction,
	/// ElectionDayActionCount and GetElectionDayActionAt.
	/// </summary>
	private SimpleList<ElectionDayAction> electionDayActions = new SimpleList<ElectionDayAction>();

	public DistrictViewModel(DistrictControllerBase controller, bool initialize = true) : base(controller, initialize)
	{
	}

	public DistrictViewModel()
	{
	}

	/// <summary>
	/// Data record attached by outside code; Write and Read do not include it.
	/// </summary>
	public DistrictData RawData
	{
		get;
		set;
	}

	#region Methods
	
	/// <summary>
	/// Returns the first concern whose Name equals concernName exactly (ordinal, case-sensitive
	/// string equality), or null with no assertion. ResolveBestConcernForCandidate relies on that
	/// null to skip unmatched issues.
	/// </summary>
	public ConcernViewModel FindConcern(string concernName)
	{
		for (int i = 0; i < Concerns.Count; i++)
		{
			ConcernViewModel concern = Concerns[i];
			if (concern.Name.Equals(concernName))
			{
        return concern;
			}
		}

    return null;
	}

  /// <summary>
  /// Linear search by candidate identifier, which every ownership test below starts from. A missing
  /// entry is reported through Assertion.Assert, and null is returned if that assertion lets
  /// execution continue.
  /// </summary>
  public ReputationViewModel FindReputation(string candidateId)
  {
    for (int i = 0; i < ReputationCollection.Count; i++)
    {
      ReputationViewModel reputation = ReputationCollection[i];
      if (reputation.CandidateId.Equals(candidateId))
      {
        return reputation;
      }
    }

    Assertion.Assert(false, "Can't find Reputation for candidate: " + candidateId);
    return null;
  }

  /// <summary>
  /// ActionCount is positional: slot 0 belongs to Candidate1 of the candidates manager and slot 1
  /// to that candidate's opponent. The collection must therefore hold at least two entries in that
  /// order. Any other identifier returns null.
  /// </summary>
  public ActionCountViewModel FindActionCount(string candidateId)
  {
    var candidate1 = ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate1;
    if (candidateId.Equals(candidate1.Identifier))
    {
      return ActionCount[0];
    }
    if (candidateId.Equals(candidate1.Opponent.Identifier))
    {
      return ActionCount[1];
    }

    return null;
  }

  /// <summary>
  /// Uses the same positional mapping as FindActionCount and adds one to the matching slot. An
  /// unknown identifier changes nothing and only triggers the assertion.
  /// </summary>
  public void AddAction(string candidateId)
  {
    var candidate1 = ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate1;
    if (candidateId.Equals(candidate1.Identifier))
    {
      ActionCount[0].Value += 1;
    }
    else if (candidateId.Equals(candidate1.Opponent.Identifier))
    {
      ActionCount[1].Value += 1;
    }
    else
    {
      Assertion.Assert(false, "Can't find candidate: " + candidateId);
    }
  }

  /// <summary>
  /// Returns the first reputation whose candidate differs from candidateId. With two candidates
  /// that is the opponent's entry. With more candidates only the first other entry is found, and
  /// null comes back when the collection is empty or every entry belongs to candidateId.
  /// </summary>
  public ReputationViewModel FindOpponentReputation(string candidateId)
  {
    for (int i = 0; i < ReputationCollection.Count; i++)
    {
      ReputationViewModel reputation = ReputationCollection[i];
      if (!reputation.CandidateId.Equals(candidateId))
      {
        return reputation;
      }
    }
    return null;
  }

	/// <summary>
	/// Same exact-name scan as FindConcern, reduced to yes or no; ResolveIssuesMatch counts with
	/// it.
	/// </summary>
	public bool HasConcern(string concernName)
	{
		for (int i = 0; i < Concerns.Count; i++)
		{
			if (Concerns[i].Name.Equals(concernName))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Single-block overload; adds one to BlockedCount.
	/// </summary>
	public void MarkAsBlocked(string candidateBlockerId)
	{
		MarkAsBlocked(candidateBlockerId, 1);
	}

	/// <summary>
	/// The count accumulates across calls while BlockedBy is overwritten with the latest blocker.
	/// Blocks of 1 by candidate A and then 2 by candidate B leave B as the blocker with a
	/// BlockedCount of 3.
	/// </summary>
	public void MarkAsBlocked(string candidateId, int count)
	{
		BlockedBy = candidateId;
		BlockedCount += count;
		Blocked = true;
	}

	/// <summary>
	/// Clears the blocker and the flag but leaves BlockedCount as it is, so a later MarkAsBlocked
	/// adds to the old total.
	/// </summary>
	public void UnmarkAsBlocked()
	{
		BlockedBy = null;
		Blocked = false;
	}

	/// <summary>
	/// Neighbors holds district identifiers as strings, and a match requires exact equality.
	/// </summary>
	public bool HasNeighbor(string districtId)
	{
		for (int i = 0; i < Neighbors.Count; i++)
		{
			if (Neighbors[i].Equals(districtId))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Among the candidate's issues that the district also lists as concerns, picks the concern
	/// with the highest Level. Because currentLevel starts at 0 and the test is strictly greater,
	/// concerns at level 0 or below are never chosen. On ties the earliest issue in
	/// candidate.Issues wins. Example: issues A, B and C, with district levels 2, none and 2,
	/// return A. The result is null when no matching concern exceeds 0.
	/// </summary>
	public ConcernViewModel ResolveBestConcernForCandidate(CandidateViewModel candidate)
	{
		int currentLevel = 0;
		ConcernViewModel bestConcern = null;

		for (int i = 0; i < candidate.Issues.Count; i++)
		{
			// FindConcern returns null rather than asserting, so issues the district has no
			// concern for are simply skipped.
			var concern = FindConcern(candidate.Issues[i].Name);
			if (concern == null)
			{
				continue;
			}

			int level = concern.Level;
			if (level > currentLevel)
			{
				currentLevel = level;
				bestConcern = concern;
			}
		}

		return bestConcern;
	}

	/// <summary>
	/// Chains the level calculation with the table lookup. Example: reputation 250 in a population
	/// of 1000 gives level 2, which maps to an effect of 1. Reputation 950 gives level 9 and an
	/// effect of -2.
	/// </summary>
	public static int ResolveReputationEffect(int candidateReputation, int population)
	{
		int reputationLevel = ResolveReputationLevel(candidateReputation, population);
		return REPUTATION_OVERLAY_EFFECT_PER_LEVEL[reputationLevel];
	}

	/// <summary>
	/// Splits the population into ten equal bands using integer division and returns the zero-based
	/// index of the first band whose upper bound is at least value. Example: population 1000 gives
	/// bounds 100, 200 and so on up to 1000. Value 100 is level 0, value 101 is level 1 and value
	/// 250 is level 2. Zero returns 0 directly, and any value at or below the first bound is also
	/// level 0.
	/// </summary>
	public static int ResolveReputationLevel(int value, int population)
	{
		if (value == 0)
		{
			return 0;
		}

		int[] levels = new int [10];
		// With a population below 10, populationSplit is 0 and every bound is 0, so any positive
		// value falls through to level 9.
		int populationSplit = population / 10;
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = populationSplit * (i + 1);
			if (value <= levels[i])
			{
				return i;
			}
		}

		// Reached when value exceeds ten times populationSplit. Because of integer division that
		// bound can sit up to 9 below the population: with population 1005 the top bound is 1000,
		// so value 1003 lands here as level 9.
		return levels.Length - 1;
	}

	/// <summary>
	/// Counts how many of the candidate's issues appear among the district's concerns; if an issue
	/// name appears twice on the candidate, it is counted twice.
	/// </summary>
	public static int ResolveIssuesMatch(CandidateViewModel candidate, DistrictViewModel district)
	{
		int matchCount = 0;
		for (int i = 0; i < candidate.Issues.Count; i++)
		{
			if (district.HasConcern(candidate.Issues[i].Name))
			{
				matchCount++;
			}
		}

		return matchCount;
	}

	/// <summary>
	/// A bailiwick needs strictly more than half the population. Population &gt;&gt; 1 halves and
	/// rounds down for positive values, so a population of 1001 needs a reputation of at least 501.
	/// </summary>
	public bool IsBailiwick(string candidateId)
	{
		ReputationViewModel reputation = FindReputation(candidateId);
		Assertion.AssertNotNull(reputation);
		return reputation.Value > (Population >> 1);
	}

  /// <summary>
  /// Same test on PreviousValue, which UpdateAllReputationPreviousValue asks each reputation to
  /// update.
  /// </summary>
  public bool IsPreviouslyBailiwick(string candidateId)
  {
    ReputationViewModel reputation = FindReputation(candidateId);
    Assertion.AssertNotNull(reputation);
    return reputation.PreviousValue > (Population >> 1);
  }

  /// <summary>
  /// Majority ownership means at least 80 percent of the population, compared in floating point. A
  /// population of 1000 needs 800; a population of 1001 needs 800.8, so an integer reputation of
  /// 801.
  /// </summary>
  public bool IsMajorlyOwned(string candidateId)
	{
		ReputationViewModel reputation = FindReputation(candidateId);
		Assertion.AssertNotNull(reputation);
		return reputation.Value >= Population * 0.8f;
	}

  /// <summary>
  /// Previous-state counterpart of IsMajorlyOwned, using PreviousValue.
  /// </summary>
  public bool IsPreviouslyMajorlyOwned(string candidateId)
  {
    ReputationViewModel reputation = FindReputation(candidateId);
    Assertion.AssertNotNull(reputation);
    return reputation.PreviousValue >= Population * 0.8f;
  }

  /// <summary>
  /// Full ownership needs both the 80 percent reputation threshold of IsMajorlyOwned and an average
  /// patron relationship of at least 80. Example: reputation 850 of 1000 with patron relationships
  /// 90, 70 and 85 averages 81 and passes. With 90, 70 and 79 the integer average is 79 and fails.
  /// </summary>
  public bool IsFullyOwned(string candidateId)
	{
		ReputationViewModel reputation = FindReputation(candidateId);
		Assertion.AssertNotNull(reputation);
    bool reputationOwned = reputation.Value >= Population * 0.8f;
		bool candidateAppealing = GetAveragePatronRelationship(candidateId) >= 80;

    return reputationOwned && candidateAppealing;
	}

  /// <summary>
  /// Unlike the other previous-state tests, this one reads PreviousCaptureValue on both the
  /// reputation and the relationships, not PreviousValue.
  /// </summary>
  public bool IsPreviouslyFullyOwned(string candidateId)
  {
    ReputationViewModel reputation = FindReputation(candidateId);
    Assertion.AssertNotNull(reputation);
    bool reputationOwned = reputation.PreviousCaptureValue >= Population * 0.8f;
    bool candidateAppealing = GetPreviousAveragePatronRelationship(candidateId) >= 80;

    return reputationOwned && candidateAppealing;
  }

  /// <summary>
  /// Requires the Blocked flag as well as a matching BlockedBy, so a district cleared by
  /// UnmarkAsBlocked is never reported as blockaded. Because of the short-circuit, candidateId is
  /// only dereferenced when Blocked is true.
  /// </summary>
  public bool IsBlockadedBy(string candidateId)
	{
		return Blocked && candidateId.Equals(BlockedBy);
	}

	/// <summary>
	/// Returns null without asserting when no patron has this name. The comparison is called on
	/// name, so name must not be null.
	/// </summary>
	public PatronViewModel FindPatronByName(string name)
	{
		for (int i = 0; i < Patrons.Count; i++)
		{
			PatronViewModel patron = Patrons[i];
			if (name.Equals(patron.Name))
			{
				return patron;
			}
		}

		return null;
	}

	/// <summary>
	/// Returns the first patron of the given type. The assertion assumes every requested type
	/// exists in the district, as IsFundsSource requires for Influence and Funds.
	/// </summary>
	public PatronViewModel FindPatronByType(PatronType type)
	{
		for (int i = 0; i < Patrons.Count; i++)
		{
			PatronViewModel patron = Patrons[i];
			if (patron.Type == type)
			{
				return patron;
			}
		}

		Assertion.Assert(false, "Can't find Patron with type: " + type);

		return null;
	}

	/// <summary>
	/// Exact identifier match; a missing identifier asserts and returns null.
	/// </summary>
	public PatronViewModel FindPatronById(string identifier)
	{
		for (int i = 0; i < Patrons.Count; i++)
		{
			PatronViewModel patron = Patrons[i];
			if (patron.Identifier.Equals(identifier))
			{
				return patron;
			}
		}

		Assertion.Assert(false, "Can't find Patron with identifier: " + identifier);
		return null;
	}

	/// <summary>
	/// Dereferences the FindPatronByName result directly, so the patron name must exist in this
	/// district.
	/// </summary>
	public RelationshipViewModel FindRelationship(string patronName, string candidateId)
	{
		return FindPatronByName(patronName).FindRelationship(candidateId);
	}

	/// <summary>
	/// Integer mean of every patron's current relationship value with the candidate, truncated
	/// toward zero. Each patron must have a relationship for the candidate. Patrons must not be
	/// empty, because the sum is divided by its count.
	/// </summary>
	public int GetAveragePatronRelationship(string candidateId)
	{
		int value = 0;
		for (int i = 0; i < Patrons.Count; i++)
		{
			RelationshipViewModel relationship = Patrons[i].FindRelationship(candidateId);
			value += relationship.Value;
		}

		return value / Patrons.Count;
	}

  /// <summary>
  /// Same mean taken over PreviousCaptureValue; IsPreviouslyFullyOwned compares the result with 80.
  /// </summary>
  public int GetPreviousAveragePatronRelationship(string candidateId)
  {
    int value = 0;
    for (int i = 0; i < Patrons.Count; i++)
    {
      RelationshipViewModel relationship = Patrons[i].FindRelationship(candidateId);
      value += relationship.PreviousCaptureValue;
    }

    return value / Patrons.Count;
  }

  /// <summary>
  /// Mixed average: the patron matching patronIdentifier contributes its PreviousValue and every
  /// other patron its current Value. Example: patrons at 60, 90 and 90, where the first had a
  /// previous value of 30, give (30 + 90 + 90) / 3 = 70 instead of 80.
  /// </summary>
  public int GetPreviousAveragePatronRelationship(string candidateId, string patronIdentifier)
  {
    int value = 0;
    for (int i = 0; i < Patrons.Count; i++)
    {
      RelationshipViewModel relationship = Patrons[i].FindRelationship(candidateId);
      // The match is made through the relationship's ParentPatron rather than through Patrons[i].
      if (relationship.ParentPatron.Identifier.Equals(patronIdentifier))
      {
        value += relationship.PreviousValue;
      }
      else
      {
        value += relationship.Value;
      }
    }

    return value / Patrons.Count;
  }

  /// <summary>
  /// Returns the first scandal entry for the candidate; if none exists, it asserts.
  /// </summary>
  public ScandalViewModel FindScandal(string candidateId)
	{
		for (int i = 0; i < Scandals.Count; i++)
		{
			if (candidateId.Equals(Scandals[i].CandidateId))
			{
				return Scandals[i];
			}
		}

		Assertion.Assert(false, "Can't find ScandalViewModel for candidate: " + candidateId);

		return null;
	}

  /// <summary>
  /// Same lookup pattern as FindScandal, over Funds.
  /// </summary>
  public FundsViewModel FindFunds(string candidateId)
  {
    for (int i = 0; i < Funds.Count; i++)
    {
      if (candidateId.Equals(Funds[i].CandidateId))
      {
        return Funds[i];
      }
    }

    Assertion.Assert(false, "Can't find FundsViewModel for candidate: " + candidateId);

    return null;
  }

  /// <summary>
  /// Same scan as HasNeighbor.
  /// </summary>
  public bool IsNeighbor(string districtId)
	{
		for (int i = 0; i < Neighbors.Count; i++)
		{
			if (Neighbors[i].Equals(districtId))
			{
				return true;
			}
		}

		return false;
	}

	#endregion

	/// <summary>
	/// Population minus the sum of every reputation value. Example: population 1000 with
	/// reputations 300 and 450 leaves 250 undecided. The result is not clamped, so reputations that
	/// sum past the population give a negative count.
	/// </summary>
	public int UndecidedVoterCount
	{
		get
		{
			int popularVotes = 0;
			for (int i = 0; i < ReputationCollection.Count; i++)
			{
				popularVotes += ReputationCollection[i].Value;
			}

			return Population - popularVotes;
		}
	}

	/// <summary>
	/// Looks up the translation under the key "Districts/" followed by the raw Name, so a different
	/// Name means a different lookup key.
	/// </summary>
	public string LocalizedName
	{
		get
		{
			return LocalizationCenter.GetTranslation ("Districts/" + Name);
		}
	}

	/// <summary>
	/// Adds through the observable Population setter. A negative amount lowers the population, and
	/// nothing here keeps it from going below zero.
	/// </summary>
	public void AddPopulation(int amount)
	{
		Population += amount;
	}

	public void AddElectionDayAction(ElectionDayAction action)
	{
		electionDayActions.Add(action);
	}

	public int ElectionDayActionCount
	{
		get
		{
			return electionDayActions.Count;
		}
	}

	/// <summary>
	/// Index must be in the range 0 to ElectionDayActionCount - 1.
	/// </summary>
	public ElectionDayAction GetElectionDayActionAt(int index)
	{
		return electionDayActions[index];
	}

	/// <summary>
	/// Asks each reputation to update its previous value; the IsPreviouslyBailiwick and
	/// IsPreviouslyMajorlyOwned tests read PreviousValue.
	/// </summary>
	public void UpdateAllReputationPreviousValue()
	{
		for (int i = 0; i < ReputationCollection.Count; i++)
		{
			ReputationCollection[i].UpdatePreviousValue();	
		}
	}

	/// <summary>
	/// A funds source needs relationships of at least 80 with both the Influence patron and the
	/// Funds patron. Both patrons must exist: otherwise FindPatronByType asserts, and the following
	/// FindRelationship call is made on null.
	/// </summary>
	public bool IsFundsSource(string candidateId)
	{
		PatronViewModel influencePatron = FindPatronByType(PatronType.Influence);
		RelationshipViewModel influenceRelationship = influencePatron.FindRelationship(candidateId);
		PatronViewModel fundsPatron = FindPatronByType(PatronType.Funds);
		RelationshipViewModel fundsRelationship = fundsPatron.FindRelationship(candidateId);
		return influenceRelationship.Value >= 80 && fundsRelationship.Value >= 80;
	}

  /// <summary>
  /// Visit lookup by candidate; absence asserts.
  /// </summary>
  public VisitViewModel FindVisit(string candidateId)
  {
    for (int i = 0; i < Visits.Count; i++)
    {
      if (Visits[i].CandidateId.Equals(candidateId))
      {
        return Visits[i];
      }
    }

    Assertion.Assert(false, "Can't find VisitViewModel for " + candidateId);

    return null;
  }

	#region Properties

	/// <summary>
	/// Each scalar below follows one pattern: a P&lt;T&gt; accessor returns the observable holder,
	/// and a plain property reads and writes that holder's Value.
	/// </summary>
	public virtual P<string> DistrictSetProperty
	{
		get { return _DistrictSetProperty; }
	}

	public virtual string DistrictSet
	{
		get { return _DistrictSetProperty.Value; }
		set { _DistrictSetProperty.Value = value; }
	}

	public virtual P<int> PopulationProperty
	{
		get { return _PopulationProperty; }
	}

	public virtual int Population
	{
		get { return _PopulationProperty.Value; }
		set { _PopulationProperty.Value = value; }
	}

	public virtual P<string> NameProperty
	{
		get { return _NameProperty; }
	}

	public virtual string Name
	{
		get { return _NameProperty.Value; }
		set { _NameProperty.Value = value; }
	}

	public virtual P<string> LastDayActionProperty
	{
		get { return _LastDayActionProperty; }
	}

	public virtual string LastDayAction
	{
		get { return _LastDayActionProperty.Value; }
		set { _LastDayActionProperty.Value = value; }
	}

	public virtual P<string> BlockedByProperty
	{
		get { return _BlockedByProperty; }
	}

	public virtual string BlockedBy
	{
		get { return _BlockedByProperty.Value; }
		set { _BlockedByProperty.Value = value; }
	}

	public virtual P<int> BlockedCountProperty
	{
		get { return _BlockedCountProperty; }
	}

	/// <summary>
	/// Accumulated by MarkAsBlocked and left unchanged by UnmarkAsBlocked.
	/// </summary>
	public virtual int BlockedCount
	{
		get { return _BlockedCountProperty.Value; }
		set { _BlockedCountProperty.Value = value; }
	}

	public virtual P<bool> BlockedProperty
	{
		get { return _BlockedProperty; }
	}

	public virtual bool Blocked
	{
		get { return _BlockedProperty.Value; }
		set { _BlockedProperty.Value = value; }
	}

	public virtual P<string> LastCampaignedCandidateProperty
	{
		get { return _LastCampaignedCandidateProperty; }
	}

	public virtual string LastCampaignedCandidate
	{
		get { return _LastCampaignedCandidateProperty.Value; }
		set { _LastCampaignedCandidateProperty.Value = value; }
	}

	public virtual P<int> CampaignPriceProperty
	{
		get { return _CampaignPriceProperty; }
	}

	public virtual int CampaignPrice
	{
		get { return _CampaignPriceProperty.Value; }
		set { _CampaignPriceProperty.Value = value; }
	}

	public virtual P<int> DecidedCampaignPriceProperty
	{
		get { return _DecidedCampaignPriceProperty; }
	}

	public virtual int DecidedCampaignPrice
	{
		get { return _DecidedCampaignPriceProperty.Value; }
		set { _DecidedCampaignPriceProperty.Value = value; }
	}

	public virtual P<int> BribePriceProperty
	{
		get { return _BribePriceProperty; }
	}

	public virtual int BribePrice
	{
		get { return _BribePriceProperty.Value; }
		set { _BribePriceProperty.Value = value; }
	}

	public virtual P<int> DecidedBribePriceProperty
	{
		get { return _DecidedBribePriceProperty; }
	}

	public virtual int DecidedBribePrice
	{
		get { return _DecidedBribePriceProperty.Value; }
		set { _DecidedBribePriceProperty.Value = value; }
	}

	public virtual P<int> BribeCountProperty
	{
		get { return _BribeCountProperty; }
	}

	public virtual int BribeCount
	{
		get { return _BribeCountProperty.Value; }
		set { _BribeCountProperty.Value = value; }
	}

	public virtual P<bool> SelectedProperty
	{
		get { return _SelectedProperty; }
	}

	public virtual bool Selected
	{
		get { return _SelectedProperty.Value; }
		set { _SelectedProperty.Value = value; }
	}

	public virtual P<string> LastUpdatedPatronProperty
	{
		get { return _LastUpdatedPatronProperty; }
	}

	public virtual string LastUpdatedPatron
	{
		get { return _LastUpdatedPatronProperty.Value; }
		set { _LastUpdatedPatronProperty.Value = value; }
	}

	public virtual P<int> UnaccountedVotersProperty
	{
		get { return _UnaccountedVotersProperty; }
	}

	public virtual int UnaccountedVoters
	{
		get { return _UnaccountedVotersProperty.Value; }
		set { _UnaccountedVotersProperty.Value = value; }
	}

	public virtual P<string> LastUpdatedConcernProperty
	{
		get { return _LastUpdatedConcernProperty; }
	}

	public virtual string LastUpdatedConcern
	{
		get { return _LastUpdatedConcernProperty.Value; }
		set { _LastUpdatedConcernProperty.Value = value; }
	}

	public virtual P<int> OwnershipSignalProperty
	{
		get { return _OwnershipSignalProperty; }
	}

	public virtual int OwnershipSignal
	{
		get { return _OwnershipSignalProperty.Value; }
		set { _OwnershipSignalProperty.Value = value; }
	}

	public virtual P<int> ReputationChangedSignalProperty
	{
		get { return _ReputationChangedSignalProperty; }
	}

	public virtual int ReputationChangedSignal
	{
		get { return _ReputationChangedSignalProperty.Value; }
		set { _ReputationChangedSignalProperty.Value = value; }
	}

	/// <summary>
	/// Collection accessors have no setter and return the backing collections themselves, so
	/// callers modify this district's own lists.
	/// </summary>
	public virtual ModelCollection<ConcernViewModel> Concerns
	{
		get { return _ConcernsProperty; }
	}

	public virtual ModelCollection<ReputationViewModel> ReputationCollection
	{
		get { return _ReputationCollectionProperty; }
	}

	/// <summary>
	/// Neighbors and Commands are the only string collections, and Write does not include either.
	/// </summary>
	public virtual ModelCollection<string> Neighbors
	{
		get { return _NeighborsProperty; }
	}

	public virtual ModelCollection<LastDayActionViewModel> LastDayActions
	{
		get { return _LastDayActionsProperty; }
	}

	public virtual ModelCollection<string> Commands
	{
		get { return _CommandsProperty; }
	}

	public virtual ModelCollection<PatronViewModel> Patrons
	{
		get { return _PatronsProperty; }
	}

	public virtual ModelCollection<CandidateBonusViewModel> Bonuses
	{
		get { return _BonusesProperty; }
	}

	public virtual ModelCollection<ScandalViewModel> Scandals
	{
		get { return _ScandalsProperty; }
	}

	public virtual ModelCollection<PenaltyViewModel> Penalties
	{
		get { return _PenaltiesProperty; }
	}

	public virtual ModelCollection<FundsViewModel> Funds
	{
		get { return _FundsProperty; }
	}

	public virtual ModelCollection<ActionCountViewModel> ActionCount
	{
		get { return _ActionCountProperty; }
	}

	public virtual ModelCollection<VisitViewModel> Visits
	{
		get { return _VisitsProperty; }
	}

	/// <summary>
	/// Command properties are assigned in WireCommands; their setters allow them to be replaced
	/// afterwards.
	/// </summary>
	public virtual CommandWithSender<DistrictViewModel> Prepare
	{
		get { return _Prepare; }
		set { _Prepare = value; }
	}

	public virtual CommandWithSenderAndArgument<DistrictViewModel, CandidateViewModel> ResetOnEndTurn
	{
		get { return _ResetOnEndTurn; }
		set { _ResetOnEndTurn = value; }
	}

	public virtual CommandWithSender<DistrictViewModel> Clear
	{
		get { return _Clear; }
		set { _Clear = value; }
	}

	public virtual CommandWithSenderAndArgument<DistrictViewModel, string> ProcessAcquisition
	{
		get { return _ProcessAcquisition; }
		set { _ProcessAcquisition = value; }
	}

	public virtual CommandWithSenderAndArgument<DistrictViewModel, string> ProcessFullyOwnedAcquisition
	{
		get { return _ProcessFullyOwnedAcquisition; }
		set { _ProcessFullyOwnedAcquisition = value; }
	}

	public virtual CommandWithSender<DistrictViewModel> CheckForNotifications
	{
		get { return _CheckForNotifications; }
		set { _CheckForNotifications = value; }
	}

	public virtual CandidatesManagerViewModel ParentCandidatesManager
	{
		get { return _ParentCandidatesManager; }
		set { _ParentCandidatesManager = value; }
	}

	public virtual CampaignViewModel ParentCampaign
	{
		get { return _ParentCampaign; }
		set { _ParentCampaign = value; }
	}

	public virtual SortieViewModel ParentSortie
	{
		get { return _ParentSortie; }
		set { _ParentSortie = value; }
	}

	public virtual DistrictSelectionManagerViewModel ParentDistrictSelectionManager
	{
		get { return _ParentDistrictSelectionManager; }
		set { _ParentDistrictSelectionManager = value; }
	}

	public virtual BribeViewModel ParentBribe
	{
		get { return _ParentBribe; }
		set { _ParentBribe = value; }
	}

	public virtual LastDaySettingsViewModel ParentLastDaySettings
	{
		get { return _ParentLastDaySettings; }
		set { _ParentLastDaySettings = value; }
	}

	public virtual BlockadeViewModel ParentBlockade
	{
		get { return _ParentBlockade; }
		set { _ParentBlockade = value; }
	}

	public virtual StaffActionViewModel ParentStaffAction
	{
		get { return _ParentStaffAction; }
		set { _ParentStaffAction = value; }
	}

	public virtual DistrictsManagerViewModel ParentDistrictsManager
	{
		get { return _ParentDistrictsManager; }
		set { _ParentDistrictsManager = value; }
	}

	public virtual ReputationDecayViewModel ParentReputationDecay
	{
		get { return _ParentReputationDecay; }
		set { _ParentReputationDecay = value; }
	}

	#endregion

	#region Binding and serialization

	/// <summary>
	/// The controller is cast with as, so a controller that is not a DistrictControllerBase leaves
	/// districtController null, and the first assignment throws. Each command is created with this
	/// district as its sender.
	/// </summary>
	protected override void WireCommands(Controller controller)
	{
		var districtController = controller as DistrictControllerBase;
		Prepare = new CommandWithSender<DistrictViewModel>(this, districtController.Prepare);
		ResetOnEndTurn = new CommandWithSenderAndArgument<DistrictViewModel, CandidateViewModel>(this, districtController.ResetOnEndTurn);
		Clear = new CommandWithSender<DistrictViewModel>(this, districtController.Clear);
		ProcessAcquisition = new CommandWithSenderAndArgument<DistrictViewModel, string>(this, districtController.ProcessAcquisition);
		ProcessFullyOwnedAcquisition = new CommandWithSenderAndArgument<DistrictViewModel, string>(this, districtController.ProcessFullyOwnedAcquisition);
		CheckForNotifications = new CommandWithSender<DistrictViewModel>(this, districtController.CheckForNotifications);
	}

	/// <summary>
	/// Writes the base state, then every scalar under its own key, then the collections only when
	/// DeepSerialize is set. Neighbors, Commands, the Parent references, RawData and the
	/// election-day actions are not written. Read consumes the same keys.
	/// </summary>
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		stream.SerializeString("DistrictSet", DistrictSet);
		stream.SerializeInt("Population", Population);
		stream.SerializeString("Name", Name);
		stream.SerializeString("LastDayAction", LastDayAction);
		stream.SerializeString("BlockedBy", BlockedBy);
		stream.SerializeInt("BlockedCount", BlockedCount);
		stream.SerializeBool("Blocked", Blocked);
		stream.SerializeString("LastCampaignedCandidate", LastCampaignedCandidate);
		stream.SerializeInt("CampaignPrice", CampaignPrice);
		stream.SerializeInt("DecidedCampaignPrice", DecidedCampaignPrice);
		stream.SerializeInt("BribePrice", BribePrice);
		stream.SerializeInt("DecidedBribePrice", DecidedBribePrice);
		stream.SerializeInt("BribeCount", BribeCount);
		stream.SerializeBool("Selected", Selected);
		stream.SerializeString("LastUpdatedPatron", LastUpdatedPatron);
		stream.SerializeInt("UnaccountedVoters", UnaccountedVoters);
		stream.SerializeString("LastUpdatedConcern", LastUpdatedConcern);
		stream.SerializeInt("OwnershipSignal", OwnershipSignal);
		stream.SerializeInt("ReputationChangedSignal", ReputationChangedSignal);
		if (stream.DeepSerialize) stream.SerializeArray("Concerns", Concerns);
		if (stream.DeepSerialize) stream.SerializeArray("ReputationCollection", ReputationCollection);
		if (stream.DeepSerialize) stream.SerializeArray("LastDayActions", LastDayActions);
		if (stream.DeepSerialize) stream.SerializeArray("Patrons", Patrons);
		if (stream.DeepSerialize) stream.SerializeArray("Bonuses", Bonuses);
		if (stream.DeepSerialize) stream.SerializeArray("Scandals", Scandals);
		if (stream.DeepSerialize) stream.SerializeArray("Penalties", Penalties);
		if (stream.DeepSerialize) stream.SerializeArray("Funds", Funds);
		if (stream.DeepSerialize) stream.SerializeArray("ActionCount", ActionCount);
		if (stream.DeepSerialize) stream.SerializeArray("Visits", Visits);
	}

	/// <summary>
	/// Mirrors Write key for key, setting each scalar through its observable property.
	/// </summary>
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		DistrictSet = stream.DeserializeString("DistrictSet");
		Population = stream.DeserializeInt("Population");
		Name = stream.DeserializeString("Name");
		LastDayAction = stream.DeserializeString("LastDayAction");
		BlockedBy = stream.DeserializeString("BlockedBy");
		BlockedCount = stream.DeserializeInt("BlockedCount");
		Blocked = stream.DeserializeBool("Blocked");
		LastCampaignedCandidate = stream.DeserializeString("LastCampaignedCandidate");
		CampaignPrice = stream.DeserializeInt("CampaignPrice");
		DecidedCampaignPrice = stream.DeserializeInt("DecidedCampaignPrice");
		BribePrice = stream.DeserializeInt("BribePrice");
		DecidedBribePrice = stream.DeserializeInt("DecidedBribePrice");
		BribeCount = stream.DeserializeInt("BribeCount");
		Selected = stream.DeserializeBool("Selected");
		LastUpdatedPatron = stream.DeserializeString("LastUpdatedPatron");
		UnaccountedVoters = stream.DeserializeInt("UnaccountedVoters");
		LastUpdatedConcern = stream.DeserializeString("LastUpdatedConcern");
		OwnershipSignal = stream.DeserializeInt("OwnershipSignal");
		ReputationChangedSignal = stream.DeserializeInt("ReputationChangedSignal");
		// A shallow stream skips every collection, so after a shallow read the collections keep
		// their existing contents. On a deep read each collection is cleared before the
		// deserialized items are added, so the items are replaced rather than appended.
		if (stream.DeepSerialize)
		{
			Concerns.Clear();
			Concerns.AddRange(stream.DeserializeObjectArray<ConcernViewModel>("Concerns"));
		}
		if (stream.DeepSerialize)
		{
			ReputationCollection.Clear();
			ReputationCollection.AddRange(stream.DeserializeObjectArray<ReputationViewModel>("ReputationCollection"));
		}
		if (stream.DeepSerialize)
		{
			LastDayActions.Clear();
			LastDayActions.AddRange(stream.DeserializeObjectArray<LastDayActionViewModel>("LastDayActions"));
		}
		if (stream.DeepSerialize)
		{
			Patrons.Clear();
			Patrons.AddRange(stream.DeserializeObjectArray<PatronViewModel>("Patrons"));
		}
		if (stream.DeepSerialize)
		{
			Bonuses.Clear();
			Bonuses.AddRange(stream.DeserializeObjectArray<CandidateBonusViewModel>("Bonuses"));
		}
		if (stream.DeepSerialize)
		{
			Scandals.Clear();
			Scandals.AddRange(stream.DeserializeObjectArray<ScandalViewModel>("Scandals"));
		}
		if (stream.DeepSerialize)
		{
			Penalties.Clear();
			Penalties.AddRange(stream.DeserializeObjectArray<PenaltyViewModel>("Penalties"));
		}
		if (stream.DeepSerialize)
		{
			Funds.Clear();
			Funds.AddRange(stream.DeserializeObjectArray<FundsViewModel>("Funds"));
		}
		if (stream.DeepSerialize)
		{
			ActionCount.Clear();
			ActionCount.AddRange(stream.DeserializeObjectArray<ActionCountViewModel>("ActionCount"));
		}
		if (stream.DeepSerialize)
		{
			Visits.Clear();
			Visits.AddRange(stream.DeserializeObjectArray<VisitViewModel>("Visits"));
		}
	}

	/// <summary>
	/// After the base unbind, detaches the handlers from the ten collections whose items carry a
	/// ParentDistrict; Neighbors and Commands have no handler here.
	/// </summary>
	public override void Unbind()
	{
		base.Unbind();
		_ConcernsProperty.CollectionChanged -= ConcernsCollectionChanged;
		_ReputationCollectionProperty.CollectionChanged -= ReputationCollectionCollectionChanged;
		_LastDayActionsProperty.CollectionChanged -= LastDayActionsCollectionChanged;
		_PatronsProperty.CollectionChanged -= PatronsCollectionChanged;
		_BonusesProperty.CollectionChanged -= BonusesCollectionChanged;
		_ScandalsProperty.CollectionChanged -= ScandalsCollectionChanged;
		_PenaltiesProperty.CollectionChanged -= PenaltiesCollectionChanged;
		_FundsProperty.CollectionChanged -= FundsCollectionChanged;
		_ActionCountProperty.CollectionChanged -= ActionCountCollectionChanged;
		_VisitsProperty.CollectionChanged -= VisitsCollectionChanged;
	}

	/// <summary>
	/// Registers every holder with the base class. The first flag is true only for the ten
	/// view-model collections; Neighbors and Commands, which hold strings, get false there, like
	/// the scalars.
	/// </summary>
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_DistrictSetProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PopulationProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LastDayActionProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BlockedByProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BlockedCountProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BlockedProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LastCampaignedCandidateProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CampaignPriceProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DecidedCampaignPriceProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BribePriceProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DecidedBribePriceProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BribeCountProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_SelectedProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LastUpdatedPatronProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_UnaccountedVotersProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LastUpdatedConcernProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_OwnershipSignalProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ReputationChangedSignalProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ConcernsProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_ReputationCollectionProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_NeighborsProperty, false, true, false, false));
		list.Add(new ViewModelPropertyInfo(_LastDayActionsProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_CommandsProperty, false, true, false, false));
		list.Add(new ViewModelPropertyInfo(_PatronsProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_BonusesProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_ScandalsProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_PenaltiesProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_FundsProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_ActionCountProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_VisitsProperty, true, true, false, false));
	}

	/// <summary>
	/// Each ParameterType matches the argument type of its command wrapper: void for the
	/// sender-only commands, CandidateViewModel for ResetOnEndTurn and string for the two
	/// acquisition commands.
	/// </summary>
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("Prepare", Prepare) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("ResetOnEndTurn", ResetOnEndTurn) { ParameterType = typeof(CandidateViewModel) });
		list.Add(new ViewModelCommandInfo("Clear", Clear) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("ProcessAcquisition", ProcessAcquisition) { ParameterType = typeof(string) });
		list.Add(new ViewModelCommandInfo("ProcessFullyOwnedAcquisition", ProcessFullyOwnedAcquisition) { ParameterType = typeof(string) });
		list.Add(new ViewModelCommandInfo("CheckForNotifications", CheckForNotifications) { ParameterType = typeof(void) });
	}

	/// <summary>
	/// Points each added concern back at this district. Only NewItems are visited, so removed items
	/// keep their old ParentDistrict. The handlers below do the same for their own item types.
	/// </summary>
	protected override void ConcernsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<ConcernViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void ReputationCollectionCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<ReputationViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void LastDayActionsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<LastDayActionViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void PatronsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<PatronViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void BonusesCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<CandidateBonusViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void ScandalsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<ScandalViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void PenaltiesCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<PenaltyViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void FundsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<FundsViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void ActionCountCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<ActionCountViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	protected override void VisitsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (var item in args.NewItems.OfType<VisitViewModel>())
		{
			item.ParentDistrict = this;
		}
	}

	#endregion
}
