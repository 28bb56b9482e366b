/*
 * Sets up a two-candidate game scenario on a ModelCenterViewModel: difficulty and opponent type,
 * the district set, each candidate's starting district, issues and staff, the opponent's
 * character, funds and bonuses, and the starting reputation, scandals and funds of each district.
 * Static data is fetched through QuerySystem requests keyed by an "Id" or "Name" parameter.
 * SetOpponentType fills OpponentAction, OpponentTraits and OpponentStaffTypes, which SetupOpponent
 * and SetupOpponentBonuses then read, so it has to run before them. The Prepare methods share the
 * candidateIds cache, which each refills through ResolveCandidateIds before use, and the random
 * trait and flaw sets are cached on first use.
 */
using System;
using UnityEngine;
using Common.Query;
using Game;

/// <summary>
/// Controls the logic associated to the Model Center.
/// Such as initializing it for a game scenario.
/// </summary>
public class ModelCenterController : ModelCenterControllerBase
{
	#region Constants

	/// <summary>
	/// Named game variable whose value InitializeModelCenter uses as the default opponent type.
	/// </summary>
	private static readonly StringGameVariable DEFAULT_OPPONENT_TYPE = new StringGameVariable("DefaultOpponnentType");

	/// <summary>
	/// Fraction of a district's population turned into starting reputation points in
	/// PrepareDistrictsReputation; for example, population 200 at 0.25 gives 50 points.
	/// </summary>
	private static FloatGameVariable STARTING_REPUTATION_PERCENTAGE = new FloatGameVariable("StartingReputationPercentage");
	private static readonly IntGameVariable STARTING_FUNDS = new IntGameVariable("StartingFunds");
	#endregion

	#region Properties

	/// <summary>
	/// Gets or sets the CandidateController.
	/// </summary>
	/// <value>The CandidateController.</value>
	[Inject]
	public CandidateController candidateController { get; set; }

	/// <summary>
	/// Gets or sets the staff controller.
	/// </summary>
	/// <value>The staff controller.</value>
	[Inject]
	public StaffController staffController { get; set; }

	/// <summary>
	/// Gets or sets the district controller.
	/// </summary>
	/// <value>The district controller.</value>
	[Inject]
	public DistrictController districtController { get; set; }

	/// <summary>
	/// Gets or sets the candidates manager controller.
	/// </summary>
	/// <value>The candidates manager controller.</value>
	[Inject]
	public CandidatesManagerController candidatesManagerController { get; set; }

	/// <summary>
	/// Gets or sets the districts manager controller.
	/// </summary>
	/// <value>The districts manager controller.</value>
	[Inject]
	public DistrictsManagerController districtsManagerController { get; set; }

	/// <summary>
	/// Gets or sets the reputation controller.
	/// </summary>
	/// <value>The reputation controller.</value>
	[Inject]
	public ReputationController reputationController { get; set; }
	#endregion

	#region Methods

	public override void InitializeModelCenter(ModelCenterViewModel modelCenter)
	{
		// ResolveDifficultyData sends this string as the Id of a "GetDifficultyType" query, so it
		// must name an existing difficulty type.
		modelCenter.Difficulty = "Moderate";
		modelCenter.OpponentType = DEFAULT_OPPONENT_TYPE.Value;
	}

	public override void SetSelectedDistrictSet(ModelCenterViewModel modelCenter, string districtSetId)
	{
		// Both candidates lose their starting districts only when a non-null id differs from the
		// current set, because starting districts are later looked up in the current map. A null
		// id clears nothing but is still stored.
		if (districtSetId != null && !districtSetId.Equals(modelCenter.DistrictsManager.SelectedDistrictSet))
		{
			modelCenter.CandidatesManager.Candidate1.StartingDistrict = null;
			modelCenter.CandidatesManager.Candidate2.StartingDistrict = null;
		}

		modelCenter.DistrictsManager.SelectedDistrictSet = districtSetId;
	}

	public override void SetCandidate1StartingDistrict(ModelCenterViewModel modelCenter, string districtId)
	{
		Assertion.Assert(false, "Should no longer be used");
	}

	public override void SetCandidateForSetupStartingDistrict(ModelCenterViewModel modelCenter, string districtId)
	{
		// Acts on whichever candidate the candidates manager currently marks for setup.
		CandidateViewModel candidate = modelCenter.CandidatesManager.CandidateForSetup;

		candidate.StartingDistrict = districtId;
	}

	public override void AddCandidate1Issue(ModelCenterViewModel modelCenter, IssueViewModel issue)
	{
		Assertion.Assert(false, "Should no longer be used");
	}

	public override void AddCandidateForSetupIssue(ModelCenterViewModel modelCenter, IssueViewModel issue)
	{
		candidateController.AddIssue(modelCenter.CandidatesManager.CandidateForSetup, issue);
	}

	public override void ChangeCandidate1Issue(ModelCenterViewModel modelCenter, ChangeIssueData changeData)
	{
		Assertion.Assert(false, "Should no longer be used");
	}

	public override void ChangeCandidateForSetupIssue(ModelCenterViewModel modelCenter, ChangeIssueData changeData)
	{
		CandidateViewModel candidate = modelCenter.CandidatesManager.CandidateForSetup;
		
		// The index is not range-checked here, so an index outside Issues fails at the list
		// lookup. The issue is edited in place rather than replaced.
		IssueViewModel issue = candidate.Issues[changeData.Index];
		issue.Name = changeData.Issue.Name;
		// Checked after assignment, so an empty incoming name fails the assertion, although it has
		// already been written.
		Assertion.AssertNotEmpty(issue.Name);

		issue.Value = changeData.Issue.Value;
	}

	public override void SetupCandidateStaff(ModelCenterViewModel modelCenter, CandidateViewModel candidate)
	{
		// Makes the candidate's own staff entry mirror the candidate: no salary, the same name and
		// avatar, and sound signals taken from static data.
		StaffViewModel candidateStaff = candidate.GetCandidateStaff();

		candidateStaff.Salary = 0;
		candidateStaff.Name = candidate.Name;

		candidateStaff.Avatar = candidate.CharacterData.CharacterAvatar;
		candidateStaff.CharacterAvatar = candidate.CharacterData.CharacterAvatar;

		// The character's Id is reused as a staff static data Id, so every character id must also
		// exist as a staff entry.
		IQueryRequest request = QuerySystem.Start("GetStaffStaticData");
		request.AddParameter("Id", candidate.CharacterData.Id);

		StaffStaticData staffStaticData = QuerySystem.Complete<StaffStaticData>(request);
		candidateStaff.MoveSoundSignal = staffStaticData.MoveSoundSignal;
		candidateStaff.ResponseSoundSignal = staffStaticData.ResponseSoundSignal;
		candidateStaff.AbilityDescription = string.Empty;
	}

	public override void SetupOpponent(ModelCenterViewModel modelCenter)
	{
		// Order matters: the character (and its staff entry) comes first, then the starting
		// district, chosen relative to the other candidate's district. Then come the action, the
		// funds from difficulty data, the staff types, and last the platform selection on the
		// finished candidate.
		SetupOpponentCharacter(modelCenter);

		CandidateViewModel candidate = modelCenter.CandidatesManager.Candidate2;
		SelectStartingDistrict(modelCenter, candidate);

		candidate.UniqueAction = modelCenter.OpponentAction;

		DifficultyData difficulty = ResolveDifficultyData(modelCenter);
		// Money starts equal to StartingMoney, and ResolveStartingBonuses later asserts both are
		// positive before adding bonuses.
		candidate.StartingMoney = difficulty.OpponentStartingFunds;
		candidate.Money = difficulty.OpponentStartingFunds;

		SetupOpponentStaffTypes(modelCenter);

		platformSelectionProcess.Execute(modelCenter, modelCenter.CandidatesManager.Candidate2);
	}

	/// <summary>
	/// Assigns OpponentStaffTypes in order to Candidate2's non-candidate staff. For example, staff
	/// [CANDIDATE, a, b, c] with types [x, y, z] gives a=x, b=y, c=z. There must be at least as
	/// many types as non-candidate staff.
	/// </summary>
	private void SetupOpponentStaffTypes(ModelCenterViewModel modelCenter)
	{
		var candidate = modelCenter.CandidatesManager.Candidate2;

		int opponentStaffIndex = 0;
		for (int i = 0; i < candidate.StaffList.Count; ++i)
		{
			var staff = candidate.StaffList[i];
			if (staff.Type == StaffType.CANDIDATE)
			{
				continue;
			}

			var staffStaticData = ResolveStaffStaticData(modelCenter.OpponentStaffTypes[opponentStaffIndex]);
			// 1 is passed as the candidate index, the same argument SetupRandomStaff fills from a
			// candidate's position in the Candidates list.
			StaffController.SetStaffData(staff, staffStaticData, 1);

			opponentStaffIndex++;
		}
	}

	private static StaffStaticData ResolveStaffStaticData(StaffType type)
	{
		var request = QuerySystem.Start("GetStaffStaticData");
		// The enum member's name is the static data Id.
		request.AddParameter("Id", type.ToString());

		return QuerySystem.Complete<StaffStaticData>(request);
	}

	public override void SetupOpponentBonuses(ModelCenterViewModel modelCenter)
	{
		// Exactly two traits are expected, matching the one trait and one flaw that
		// SelectRandomOpponentProperties adds. A fixed opponent type must also list two.
		Assertion.Assert(modelCenter.OpponentTraits.Count == 2);

		var candidate = modelCenter.CandidatesManager.Candidate2;

		for (int i = 0; i < modelCenter.OpponentTraits.Count; ++i)
		{
			var entry = ResolveTraitData(modelCenter.OpponentTraits[i]);
			// Each trait id resolves to a bonus entry, and its bonus is wrapped as a non-binded
			// candidate bonus before being added to Candidate2.
			var bonusViewModel = CandidateBonusController.CreateNonBindedCandidateBonus(entry.Bonus);

			this.CandidateController.AddBonus(candidate, bonusViewModel);
		}
	}

	private static BonusEntryData ResolveTraitData(string traitId)
	{
		var request = QuerySystem.Start("GetBonusEntry");
		request.AddParameter("Id", traitId);

		return QuerySystem.Complete<BonusEntryData>(request);
	}

	private static BonusSetData ResolveBonusSet(string setName)
	{
		var request = QuerySystem.Start("GetBonusSet");
		request.AddParameter("Name", setName);

		return QuerySystem.Complete<BonusSetData>(request);
	}

	private void SetupOpponentCharacter(ModelCenterViewModel modelCenter)
	{
		CandidateViewModel candidate1 = modelCenter.CandidatesManager.Candidate1;
		CandidateViewModel candidate2 = modelCenter.CandidatesManager.Candidate2;

		// Candidate2 always gets a character other than Candidate1's. This needs at least two
		// characters in the data, since the draw repeats until the id differs.
		var differentCharacter = ResolveDifferentCharacter(candidate1.CharacterId);
		candidate2.CharacterId = differentCharacter.Id;
		candidate2.Name = differentCharacter.Name;
		candidate2.CharacterData = differentCharacter;

		SetupCandidateStaff(modelCenter, candidate2);
	}

	private void SelectStartingDistrict(ModelCenterViewModel modelCenter, CandidateViewModel candidate)
	{
		// The other candidate's starting district is passed to the selector. The chosen district's
		// identifier must be non-empty.
		var district = startingDistrictSelector.SelectBestDistrict(modelCenter, candidate, candidate.Opponent.StartingDistrict);
		candidate.StartingDistrict = district.Identifier;

		Assertion.AssertNotEmpty(candidate.StartingDistrict);
	}

	private static CharacterStaticData ResolveDifferentCharacter(string otherCharacterId)
	{
		// Each pass asks QuerySystem for a new random character and returns the first whose Id
		// differs from otherCharacterId.
		while (true)
		{
			var randomCharacter = QuerySystem.Query<CharacterStaticData>("GetRandomCharacterStaticData");
			if (!randomCharacter.Id.Equals(otherCharacterId))
			{
				return randomCharacter;
			}
		}
	}

	public override void SetupCandidatesStartingDistrict(ModelCenterViewModel modelCenter)
	{
		var opponent1 = modelCenter.CandidatesManager.Candidate1;
		var opponent2 = modelCenter.CandidatesManager.Candidate2;

		// Both starting districts must be set and distinct, since Equals is called on Candidate1's
		// value and each candidate takes a district over in the step below.
		Assertion.Assert(!opponent1.StartingDistrict.Equals(opponent2.StartingDistrict));

		SetupCandidateStartingDistrict(modelCenter, opponent1);
		SetupCandidateStartingDistrict(modelCenter, opponent2);
	}

	private void SetupCandidateStartingDistrict(ModelCenterViewModel modelCenter, CandidateViewModel candidate)
	{
		// The candidate gets a reputation equal to the whole population, the opponent gets 0, and
		// the previous values are set to match. Every patron in the district is then set to
		// relationship 100 with the candidate, with its previous values updated too.
		var startingDistrict = modelCenter.DistrictsManager.FindDistrictInCurrentMap(candidate.StartingDistrict);

		var candidateReputation = startingDistrict.FindReputation(candidate.Identifier);
		candidateReputation.Value = startingDistrict.Population;

		var opponentReputation = startingDistrict.FindReputation(candidate.Opponent.Identifier);
		opponentReputation.Value = 0;
		startingDistrict.UpdateAllReputationPreviousValue();

		for (int i = 0; i < startingDistrict.Patrons.Count; ++i)
		{
			var patron = startingDistrict.Patrons[i];
			patron.DoUpdateRelationship(candidate.Identifier, 100);
			patron.UpdateRelationshipsPreviousValue();
		}
	}

	public override void MoveAllStaffToStartingDistrict(ModelCenterViewModel modelCenter)
	{
		MoveStaffToStartingDistrict(modelCenter.CandidatesManager.Candidate1);
		MoveStaffToStartingDistrict(modelCenter.CandidatesManager.Candidate2);
	}

	/// <summary>
	/// Every staff entry, the candidate's own included, is placed at the candidate's starting
	/// district without travel.
	/// </summary>
	private void MoveStaffToStartingDistrict(CandidateViewModel candidate)
	{
		for (int i = 0; i < candidate.StaffList.Count; ++i)
		{
			StaffViewModel staff = candidate.StaffList[i];

			staffController.MoveInstantly(staff, candidate.StartingDistrict);
		}
	}

	/// <summary>
	/// Works only on districts of the selected set and appends the Candidate1 reputation before the
	/// Candidate2 one. For each district, an opponent share is drawn between the difficulty's min
	/// and max, and each reputation point goes to Candidate1 when rng.Value is at most the
	/// remaining share.
	/// </summary>
	public override void PrepareDistrictsReputation(ModelCenterViewModel modelCenter)
	{
		ResolveCandidateIds(modelCenter);

		var districtSet = modelCenter.DistrictsManager.SelectedDistrictSet;
		IRandomNumberGenerator rng = base.Container.Resolve<IRandomNumberGenerator>();
		DifficultyData difficulty = ResolveDifficultyData(modelCenter);

		for (int i = 0; i < modelCenter.DistrictsManager.CurrentMapDistricts.Count; ++i)
		{
			DistrictViewModel district = modelCenter.DistrictsManager.CurrentMapDistricts[i];
			if (!district.DistrictSet.Equals(districtSet))
			{
				continue;
			}

			float opponentReputationRatio = UnityEngine.Random.Range(difficulty.MinOpponentReputationRatio,
				difficulty.MaxOpponentReputationRatio);
			// The candidate share must stay above zero, so MaxOpponentReputationRatio must be
			// below 1.
			float candidateReputationRatio = 1.0f - opponentReputationRatio;
			Assertion.Assert(candidateReputationRatio > 0.0f);

			DistrictData districtData = DistrictsManagerController.ResolveDistrictData(districtSet, district.Identifier);

			var candidateReputation = districtController.CreateReputation(candidateIds[0], 0);
			var opponentReputation = districtController.CreateReputation(candidateIds[1], 0);

			// Points are floored. For example, population 1000 at 0.1 gives 100 points; with an
			// opponent share of 0.3, Candidate1 gets about 70 and the opponent about 30.
			int reputationAmount = Mathf.FloorToInt(district.Population * STARTING_REPUTATION_PERCENTAGE.Value);
			for (int m = 0; m < reputationAmount; ++m)
			{
				if (Comparison.TolerantLesserThanOrEquals(rng.Value, candidateReputationRatio))
				{
					candidateReputation.Value++;
				}
				else
				{
					opponentReputation.Value++;
				}
			}

			district.ReputationCollection.Add(candidateReputation);
			district.ReputationCollection.Add(opponentReputation);
		}
	}

	private DifficultyData ResolveDifficultyData(ModelCenterViewModel modelCenter)
	{
		// Difficulty must be set, as InitializeModelCenter or SetDifficulty does, before any
		// method needing difficulty data.
		string difficultyTypeId = modelCenter.Difficulty;
		Assertion.AssertNotNull(difficultyTypeId);

		var request = QuerySystem.Start("GetDifficultyType");
		request.AddParameter("Id", difficultyTypeId);

		var difficulty = QuerySystem.Complete<DifficultyData>(request);
		return difficulty;
	}

	/// <summary>
	/// Gives each district of the selected set one scandal per candidate, created with the
	/// candidate's position (0 or 1) in candidateIds.
	/// </summary>
	public override void PrepareDistrictsScandal(ModelCenterViewModel modelCenter)
	{
		ResolveCandidateIds(modelCenter);

		var currentMap = modelCenter.DistrictsManager.SelectedDistrictSet;
		for (int i = 0; i < modelCenter.DistrictsManager.CurrentMapDistricts.Count; ++i)
		{
			var district = modelCenter.DistrictsManager.CurrentMapDistricts[i];
			if (!district.DistrictSet.Equals(currentMap))
			{
				continue;
			}

			DistrictData districtData = DistrictsManagerController.ResolveDistrictData(currentMap, district.Identifier);

			for (int d = 0; d < candidateIds.Length; ++d)
			{
				district.Scandals.Add(districtController.CreateScandal(candidateIds[d], d));
			}
		}
	}

	/// <summary>
	/// Walks every district in CurrentMapDistricts, without the district-set filter used by the
	/// reputation and scandal methods, and adds one funds entry per candidate.
	/// </summary>
	public override void PrepareDistrictFunds(ModelCenterViewModel modelCenter)
	{
		ResolveCandidateIds(modelCenter);

		var currentMap = modelCenter.DistrictsManager.SelectedDistrictSet;
		for (int i = 0; i < modelCenter.DistrictsManager.CurrentMapDistricts.Count; ++i)
		{
			var district = modelCenter.DistrictsManager.CurrentMapDistricts[i];

			DistrictData districtData = DistrictsManagerController.ResolveDistrictData(currentMap, district.Identifier);

			for (int d = 0; d < candidateIds.Length; ++d)
			{
				var opoponentReputation = district.ReputationCollection[d];
				district.Funds.Add(districtController.CreateFunds(candidateIds[d], district));
			}
		}
	}

	/// <summary>
	/// candidateIds is instance state shared by the Prepare methods. Refilling it on each call
	/// keeps it matching the current candidates, with Candidate1 always at 0 and Candidate2 at 1.
	/// </summary>
	private void ResolveCandidateIds(ModelCenterViewModel modelCenter)
	{
		candidateIds[0] = modelCenter.CandidatesManager.Candidate1.Identifier;
		Assertion.AssertNotEmpty(candidateIds[0]);

		candidateIds[1] = modelCenter.CandidatesManager.Candidate2.Identifier;
		Assertion.AssertNotEmpty(candidateIds[1]);
	}

	public override void Reset(ModelCenterViewModel modelCenter)
	{
		// Both managers are reset in turn. Other model center fields, such as difficulty or
		// opponent settings, are left as they are.
		candidatesManagerController.Reset(modelCenter.CandidatesManager);
		districtsManagerController.Reset(modelCenter.DistrictsManager);
	}

	public override void ResolveStartingBonuses(ModelCenterViewModel modelCenter)
	{
		ResolveStartingBonuses(modelCenter.CandidatesManager.Candidate1);
		ResolveStartingBonuses(modelCenter.CandidatesManager.Candidate2);
	}

	/// <summary>
	/// Adds the summed STARTING_FUNDS_MODIFIER bonuses to both money values. For example, 500 with
	/// +100 and -50 bonuses gives 550. Each call adds again, so it should run once per setup.
	/// </summary>
	private void ResolveStartingBonuses(CandidateViewModel candidate)
	{
		Assertion.Assert(candidate.StartingMoney > 0);
		Assertion.Assert(candidate.Money > 0);

		int fundsBonus = CandidateBonusController.GetTotalBonusAmount(
			candidate.Bonuses, Game.CandidateBonusType.STARTING_FUNDS_MODIFIER);

		candidate.StartingMoney += fundsBonus;
		candidate.Money += fundsBonus;
	}

	public override void SetupRandomStaff(ModelCenterViewModel modelCenter)
	{
		for (int i = 0; i < modelCenter.CandidatesManager.Candidates.Count; ++i)
		{
			// The loop index is the candidate's position in Candidates and is passed on as the
			// candidate index for each staff entry.
			SetupRandomStaff(modelCenter.CandidatesManager.Candidates[i], i);
		}
	}

	private void SetupRandomStaff(CandidateViewModel candidate, int candidateIndex)
	{
		for (int i = 0; i < candidate.StaffList.Count; ++i)
		{
			var staff = candidate.StaffList[i];
			if (staff.Type == StaffType.CANDIDATE)
			{
				continue;
			}

			// Each non-candidate staff entry gets its own random draw, so types can repeat within
			// one candidate.
			var staffStaticData = ResolveRandomNonCandidateData();

			StaffController.SetStaffData(staff, staffStaticData, candidateIndex);
		}
	}
	
	private static StaffStaticData ResolveRandomNonCandidateData()
	{
		StaffStaticData randomStaticData = null;
		do
		{
			// Draws again until the static data is not of CANDIDATE type.
			randomStaticData = QuerySystem.Query<StaffStaticData>("GetRandomStaffStaticData");
		}
		while (randomStaticData.Type == StaffType.CANDIDATE);

		return randomStaticData;
	}
	
	public override void SetOpponentType(ModelCenterViewModel modelCenter, string opponentType)
	{
		IQueryRequest opponentTypeRequest = QuerySystem.Start("GetOpponentType");
		opponentTypeRequest.AddParameter("Id", opponentType);
		OpponentTypeData opponentTypeData = QuerySystem.Complete<OpponentTypeData>(opponentTypeRequest);
		
		// A random opponent type ignores the type's action, traits and staff lists. Either way,
		// ScandalThreshold and OpponentType are set from the chosen type below.
		if (opponentTypeData.Random)
		{
			// setup traits, staffs etc. with random selections
			SelectRandomOpponentProperties(modelCenter);
		}
		else
		{
			modelCenter.OpponentAction = opponentTypeData.UniqueAction;
			
			// The lists are cleared first so that repeated calls replace, rather than add to,
			// earlier selections.
			modelCenter.OpponentTraits.Clear();
			for (var i = 0; i< opponentTypeData.Traits.Length; i++)
			{
				modelCenter.OpponentTraits.Add(opponentTypeData.Traits[i]);
			}
			
			modelCenter.OpponentStaffTypes.Clear();
			for (int i = 0; i < opponentTypeData.StaffTypes.Length; ++i)
			{
				modelCenter.OpponentStaffTypes.Add(opponentTypeData.StaffTypes[i]);
			}
		}
		
		modelCenter.CandidatesManager.Candidate2.ScandalThreshold = opponentTypeData.ScandalThreshold;

		modelCenter.OpponentType = opponentType;
	}
	
	/// <summary>
	/// Picks a random action, one random trait and one random flaw from the cached sets, and three
	/// random non-candidate staff types, which may repeat.
	/// </summary>
	private void SelectRandomOpponentProperties(ModelCenterViewModel modelCenter)
	{
		CandidateActionEntry actionEntry = QuerySystem.Query<CandidateActionEntry>("GetRandomCandidateActionEntry");
		modelCenter.OpponentAction = actionEntry.Id; 
		
		modelCenter.OpponentTraits.Clear();
		ResolveTraits();
		modelCenter.OpponentTraits.Add(GetRandomEntry(positiveTraits).Id);
		modelCenter.OpponentTraits.Add(GetRandomEntry(negativeTraits).Id);
		
		modelCenter.OpponentStaffTypes.Clear();
		modelCenter.OpponentStaffTypes.Add(ResolveRandomNonCandidateType());
		modelCenter.OpponentStaffTypes.Add(ResolveRandomNonCandidateType());
		modelCenter.OpponentStaffTypes.Add(ResolveRandomNonCandidateType());
	}
	
	private static BonusEntryData GetRandomEntry(BonusSetData bonusSet)
	{
		// The integer Range excludes its upper bound, so the index falls within 0 to EntryCount -
		// 1.
		int randomTraitIndex = UnityEngine.Random.Range(0, bonusSet.EntryCount);
		return bonusSet.GetAt(randomTraitIndex);
	}
	
	private void ResolveTraits()
	{
		// Each set is queried once per controller and then reused by later random opponents.
		if (positiveTraits == null)
		{
			positiveTraits = ResolveBonusSet("Traits");
		}
		
		if (negativeTraits == null)
		{
			negativeTraits = ResolveBonusSet("Flaws");
		}
	}
		
	private static StaffType ResolveRandomNonCandidateType()
	{
		// The integer Range excludes the array length, so every index is valid.
		int randomIndex = UnityEngine.Random.Range(0, StaffViewModel.NON_CANDIDATE_STAFF_TYPES.Length);
		return StaffViewModel.NON_CANDIDATE_STAFF_TYPES[randomIndex];
	}

	public override void SetDifficulty(ModelCenterViewModel modelCenter, string difficulty)
	{
		// The value is not checked here. An unknown id only shows up when ResolveDifficultyData
		// queries it.
		modelCenter.Difficulty = difficulty;
	}

	public override void RandomizeCandidate1Bonuses(ModelCenterViewModel modelCenter)
	{
		// Candidate1's bonuses are cleared first, so the result is exactly one trait and one flaw.
		// Each is drawn by a "GetRandomBonusEntry" query rather than from the cached sets.
		candidatesManagerController.ClearCandidate1Bonus(modelCenter.CandidatesManager);

		//Randomize a Trait
		BonusEntryData traitBonusEntry = GetRandomBonusEntry("Traits");
		var traits = CandidateBonusController.CreateNonBindedCandidateBonus(traitBonusEntry.Bonus);
		this.CandidateController.AddBonus(modelCenter.CandidatesManager.Candidate1, traits);

		//Randomize a Flaw
		BonusEntryData flawBonusEntry = GetRandomBonusEntry("Flaws");
		var flaws = CandidateBonusController.CreateNonBindedCandidateBonus(flawBonusEntry.Bonus);
		this.CandidateController.AddBonus(modelCenter.CandidatesManager.Candidate1, flaws);
	}

	private static BonusEntryData GetRandomBonusEntry(string setName)
	{
		var request = QuerySystem.Start("GetRandomBonusEntry");
		request.AddParameter("Name", setName);

		return QuerySystem.Complete<BonusEntryData>(request);
	}

	/// <summary>
	/// Covers every district in the current map, whatever its set, marking all of its scandals as
	/// finalized.
	/// </summary>
	public override void FinalizeSetup(ModelCenterViewModel modelCenter)
	{
		var districtsManager = modelCenter.DistrictsManager;
		for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; ++i)
		{
			FinalizeSetup(districtsManager.CurrentMapDistricts[i]);
		}
	}

	private void FinalizeSetup(DistrictViewModel district)
	{
		for (int i = 0; i < district.Scandals.Count; ++i)
		{
			district.Scandals[i].SetupFinalized = true;
		}
	}

	public override void SetSetupMode(ModelCenterViewModel modelCenter, SetupMode mode)
	{
		modelCenter.SetupMode = mode;

		// Only these two modes assign player types. Any other mode value is stored but leaves both
		// PlayerType values unchanged.
		switch (modelCenter.SetupMode)
		{
			case SetupMode.SinglePlayer:
				modelCenter.CandidatesManager.Candidate1.PlayerType = "Human";
				modelCenter.CandidatesManager.Candidate2.PlayerType = "AI";
				break;

			case SetupMode.TwoPlayer:
				modelCenter.CandidatesManager.Candidate1.PlayerType = "Human";
				modelCenter.CandidatesManager.Candidate2.PlayerType = "Human";
				break;
		}
	}
	
	#endregion

	/// <summary>
	/// Trait and flaw sets, loaded lazily by ResolveTraits and null until the first random
	/// opponent.
	/// </summary>
	private BonusSetData positiveTraits;
	private BonusSetData negativeTraits;

	/// <summary>
	/// Each controller creates its own process and selector, used by SetupOpponent and
	/// SelectStartingDistrict.
	/// </summary>
	private Game.PlatformSelectionProcess platformSelectionProcess = new Game.PlatformSelectionProcess();
	private Game.StartingDistrictSelector startingDistrictSelector = new Game.StartingDistrictSelector();

	/// <summary>
	/// Cache whilst the system does not support a static method to resolve the ids.
	/// Assuming AppFacade is single-threaded, else this has to be done through a Factory
	/// and send the ids to all the models.
	/// </summary>
	private string[] candidateIds = new string[2];
}
