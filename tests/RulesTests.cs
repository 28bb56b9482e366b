// The game's rules that the jobs rest on, through its controllers and view models on a campaign set up as the game
// sets it up (World). Expected values follow from the rules in the code under test.
using System;
using System.Linq;
using Game;
using Xunit;

/// <summary>
/// Each fact builds a fresh World and checks one action's numbers, either through a controller's
/// static helper or through the state left after the action runs.
/// </summary>
public class ActionRules {
	[Fact]
	public void ActionLogisticsFollowTheInfluencePatronAndBonusesNeverBelowZero() {
		// The exact costs below rely on the candidate carrying no bonus except the ones this test
		// adds.
		World w = World.New().WithoutBonuses();
		StaffViewModel staff = World.Staff(w.Human, StaffType.Agent);
		DistrictViewModel d = w.District("District2");
		int baseCost = GameVariablesQuery.GetInt("BribeLogistics");
		// The cost is resolved again on each call, so every assert sees the relationship and
		// bonuses set just before it.
		Func<int> cost = () => LogisticsUtils.ResolveLogistics(staff, d, LogisticsUtils.BRIBE);
		// Each patron relationship pairs with the modifier at the same index: 10 adds 2, 50 adds
		// nothing and 90 takes 2 off. If BribeLogistics were 1, a relationship of 90 would give
		// max(0, 1 - 2) = 0.
		int[] relationships = { 10, 30, 50, 70, 90 };
		int[] modifiers = { 2, 1, 0, -1, -2 };
		for (int i = 0; i < relationships.Length; i++) {
			World.Relationship(d, w.Human, relationships[i]);
			Assert.Equal(Math.Max(0, baseCost + modifiers[i]), cost());
		}
		// A relationship of 50 has no modifier, so only the bonuses move the cost from here on.
		World.Relationship(d, w.Human, 50);
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.COMMAND_COST_MODIFIER, "Amount", "-1"));
		Assert.Equal(baseCost - 1, cost());
		// The two bonuses add up to -6, so this assert holds only while BribeLogistics is 6 or
		// less, because base - 6 is then floored to 0.
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.COMMAND_COST_MODIFIER, "Amount", "-5"));
		Assert.Equal(0, cost());
	}

	[Fact]
	public void BribeBuysUndecidedVotersFirstThenDecidedOnesAtTheirPricePlusBonus() {
		World w = World.New().WithoutBonuses();
		StaffViewModel staff = World.Staff(w.Human, StaffType.Agent);
		DistrictViewModel d = w.District("District2");
		d.Population = 2000;
		// With a population of 2000 and 900 voters for each side, 200 voters are undecided.
		w.Reputations("District2", 900, 900); // 200 undecided
		d.BribePrice = 1500;
		d.DecidedBribePrice = 3000;
		int multiplier = GameVariablesQuery.GetInt("CampaignMultiplier");
		// The expected gains below are worked out with this multiplier of 2, so the test stops
		// here if the data changes it.
		Assert.Equal(2, multiplier);
		// 1500 / 1500 * 2 -> 2 -> 20 voters
		Assert.Equal(20, BribeController.ComputeMaxReputationGain(staff, d, 1500));
		// 30000 would buy 400 undecided: 200 of them cost 15000, the other 15000 buy decided voters: 15000 / 3000 * 2 * 10
		Assert.Equal(300, BribeController.ComputeMaxReputationGain(staff, d, 30000));
		// ComputeBudget inverts the gain: 200 undecided voters at 1500 per 20 cost 15000, and the
		// other 100 decided voters at 3000 per 20 cost 15000, for 30000 in all.
		Assert.Equal(30000, BribeController.ComputeBudget(d, 300));
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.BRIBE_RESULT, "BonusRate", "0.5"));
		// The 0.5 rate scales the whole gain, decided voters included: 300 * 1.5 = 450.
		Assert.Equal(450, BribeController.ComputeMaxReputationGain(staff, d, 30000));
	}

	[Fact]
	public void BonusRatesReadAsTheDataWritesThemOnAComputerWithADecimalComma() {
		// The culture is process-wide state, so the finally block puts it back and the tests that
		// follow keep the culture they started with.
		System.Globalization.CultureInfo was = System.Globalization.CultureInfo.CurrentCulture;
		// German uses a comma as its decimal separator, so the "0.5" written in the bonus data
		// only reads as one half if it is parsed without the current culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try {
			World w = World.New().WithoutBonuses();
			StaffViewModel staff = World.Staff(w.Human, StaffType.Agent);
			DistrictViewModel d = w.District("District2");
			d.Population = 2000;
			w.Reputations("District2", 900, 900);
			d.BribePrice = 1500;
			d.DecidedBribePrice = 3000;
			w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.BRIBE_RESULT, "BonusRate", "0.5"));
			Assert.Equal(450, BribeController.ComputeMaxReputationGain(staff, d, 30000)); // as in any other language
			CandidateBonusData charismatic = World.Query<BonusEntryData>("GetBonusEntry", "Id", "Charismatic").Bonus; // a trait, 0.2
			// The 0.2 rate has to show as "+20% " under the German culture too, with the percent
			// sign and the space after it.
			Assert.StartsWith("+20% ", CandidateBonusType.NON_CONCERN_RALLY_RESULT.GenerateDisplay(charismatic, true));
		} finally {
			System.Globalization.CultureInfo.CurrentCulture = was;
		}
	}

	[Fact]
	public void BribeSpendsCommandsGainsReputationRaisesPricesAndMayCauseAScandal() {
		World w = World.New().WithoutBonuses();
		StaffViewModel staff = World.Staff(w.Human, StaffType.Agent);
		// The staff is placed in the district being bribed.
		staff.CurrentDistrict = "District2";
		DistrictViewModel d = w.Reputations("District2", 100, 100);
		w.Human.CommandPoints = 10;
		w.Human.Money = 10000;
		// The prices are recorded before the bribe because the bribe raises both of them.
		int price = d.BribePrice, decided = d.DecidedBribePrice;
		BribeController bribes = World.Ctl<BribeController>();
		BribeViewModel bribe = World.Make<BribeViewModel>();
		bribes.SetStaff(bribe, staff);
		bribes.SetDistrict(bribe, d);
		// The order here is staff, then district, then budget, so the budget is set last and the
		// view model's reputation range is computed with the staff and district already in place.
		bribes.SetBudget(bribe, 3000);
		Assert.Equal(BribeController.ComputeMaxReputationGain(staff, d, 3000), bribe.MaxReputationChange);
		// The minimum gain is the maximum divided by 10, using integer division.
		Assert.Equal(bribe.MaxReputationChange / 10, bribe.MinReputationChange);

		World.Roll(1, 37, 100); // success, 37 voters, no scandal (100 > chance)
		bribes.DoBribe(bribe);
		Assert.Equal(10 - GameVariablesQuery.GetInt("BribeLogistics"), w.Human.CommandPoints);
		// The second queued roll, 37, is the voter count added to the starting reputation: 100 +
		// 37 = 137.
		Assert.Equal(137, d.FindReputation(w.Human.Identifier).Value);
		Assert.Equal(price + 5, d.BribePrice);
		// A bribe raises both the undecided and the decided price by 5.
		Assert.Equal(decided + 5, d.DecidedBribePrice);
		Assert.Equal(1, d.BribeCount);
		Assert.Equal(0, d.FindScandal(w.Human.Identifier).UncheckedCount);
		// No scandal comes up, yet the candidate's count of scandalous actions still goes up by
		// one.
		Assert.Equal(1, w.Human.ScandalousActionCount);

		// The scandal roll is set exactly at the chance in percent, so the assert below shows that
		// a roll equal to the chance creates a scandal.
		World.Roll(1, 10, (int)(100 * GameVariablesQuery.GetFloat("ChanceToGenerateScandal")));
		bribes.SetBudget(bribe, 1000);
		bribes.DoBribe(bribe);
		// The scandal is added as unchecked and is not revealed yet.
		Assert.Equal(1, d.FindScandal(w.Human.Identifier).UncheckedCount);
		Assert.Equal(2, d.BribeCount);
	}

	[Fact]
	public void ReputationGainFillsUndecidedVotersThenTakesTheOpponentsNeverMoreThanThePopulation() {
		World w = World.New();
		DistrictViewModel d = w.District("District4");
		d.Population = 1000;
		// 600 + 300 of a population of 1000 leaves 100 voters undecided.
		w.Reputations("District4", 600, 300);
		DistrictController districts = World.Ctl<DistrictController>();
		// A gain of 50 fits within the undecided voters, so the opponent keeps all 300.
		districts.IncreaseReputation(d, w.Human.Identifier, 50);
		Assert.Equal(650, d.FindReputation(w.Human.Identifier).Value);
		Assert.Equal(300, d.FindReputation(w.Ai.Identifier).Value);
		districts.IncreaseReputation(d, w.Human.Identifier, 150); // 50 undecided left, 100 taken from the opponent
		Assert.Equal(800, d.FindReputation(w.Human.Identifier).Value);
		Assert.Equal(200, d.FindReputation(w.Ai.Identifier).Value);
		// A gain far larger than the population is capped: the candidate ends at the full 1000 and
		// the opponent at 0.
		districts.IncreaseReputation(d, w.Human.Identifier, 5000);
		Assert.Equal(1000, d.FindReputation(w.Human.Identifier).Value);
		Assert.Equal(0, d.FindReputation(w.Ai.Identifier).Value);
	}

	[Fact]
	public void CampaignPricePerVoterDoublesWithoutAnOpinionAndDropsWithTheConcernLevel() {
		World w = World.New();
		DistrictViewModel d = w.District("District1"); // Employment 60, PublicWorks 40
		IssueViewModel issue = w.Human.Issues[0];
		issue.Name = "Employment";
		issue.Value = 3;
		// The level comes from the district's Employment value, and each level takes 0.2 off the
		// factor.
		int level = ConcernViewModel.ResolveLevel(d.FindConcern("Employment").Value);
		// A stance of 3 gives a factor of 1.7 where a stance of 0 gives 2, so holding an opinion
		// takes 0.3 off. The last argument compares to 3 decimal places.
		Assert.Equal(1000f * (1.7f - level * 0.2f), SortieController.ResolvePricePerVoter(1000, d, w.Human, "Employment"), 3);
		issue.Value = 0;
		Assert.Equal(1000f * (2f - level * 0.2f), SortieController.ResolvePricePerVoter(1000, d, w.Human, "Employment"), 3);
		// a concern the district doesn't have brings no reduction
		Assert.Equal(1000f * 2f, SortieController.ResolvePricePerVoter(1000, d, w.Human, "Religion"), 3);
	}

	[Fact]
	public void RaisingFundsTakesAThirdOfTheDistrictsLimitUntilItRunsDry() {
		World w = World.New().WithoutBonuses();
		StaffViewModel staff = World.Staff(w.Human, StaffType.Courier);
		staff.CurrentDistrict = "District2";
		DistrictViewModel d = w.District("District2");
		FundsViewModel funds = d.FindFunds(w.Human.Identifier);
		funds.Limit = 1000;
		funds.Available = 1000;
		w.Human.CommandPoints = 10;
		int money = w.Human.Money;
		RaiseFundsController raise = World.Ctl<RaiseFundsController>();
		RaiseFundsViewModel action = World.Make<RaiseFundsViewModel>();
		NotificationCenterViewModel news = GameManager.Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		// 1000 * 0.34 = 340, taken twice, which leaves 320, so the third raise takes only what is
		// left.
		int[] raised = { 340, 340, 320 }; // 0.34 of the limit, then what is left
		foreach (int amount in raised) {
			// The depletion notice must not exist before a raise, so it can only appear once the
			// fund has run dry.
			Assert.Empty(news.FundDepletedNotifs);
			raise.SetStaff(action, staff);
			// Staff and district are set again on each pass so that ExpectedFundsRaised is
			// recomputed from the fund's current Available.
			raise.SetDistrict(action, d);
			Assert.Equal(amount, action.ExpectedFundsRaised);
			raise.DoRaiseFunds(action);
			money += amount;
			Assert.Equal(money, w.Human.Money);
		}
		Assert.Equal(0, funds.Available);
		// RaiseFundsAmount adds up everything raised: 340 + 340 + 320 = 1000.
		Assert.Equal(1000, w.Human.RaiseFundsAmount);
		// Single also proves that the notice was raised only once.
		Assert.Equal(d.Identifier, news.FundDepletedNotifs.Single().DistrictId);
		funds.Available = 1000;
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.RAISE_FUNDS_RESULT, "BonusRate", "0.5"));
		// Setting the district again recomputes the expectation with the new bonus: 340 * 1.5 =
		// 510.
		raise.SetDistrict(action, d);
		Assert.Equal(510, action.ExpectedFundsRaised);
	}

	[Fact]
	public void RallyRaisesAConcernByTheBudgetOverAPriceTheStanceLowersWithMatchingBonuses() {
		World w = World.New().WithoutBonuses();
		StaffViewModel staff = World.Staff(w.Human, StaffType.Courier);
		staff.CurrentDistrict = "District1";
		DistrictViewModel d = w.District("District1"); // Employment 60
		World.Relationship(d, w.Human, 50); // no logistics discount
		w.Human.Issues[0].Name = "Employment";
		w.Human.Issues[0].Value = 3; // a point costs 1000 - 3 / 6 * 500 = 750
		w.Human.CommandPoints = 10;
		w.Human.Money = 5000;
		CampaignController rallies = World.Ctl<CampaignController>();
		CampaignViewModel rally = World.Make<CampaignViewModel>();
		rallies.SetStaff(rally, staff);
		rallies.SetDistrict(rally, d);
		rallies.SetConcern(rally, "Employment");
		rallies.SetBudget(rally, 3000);
		// A budget of 3000 at 750 a point gives a maximum of 4, and the minimum comes out at half
		// of that, 2.
		Assert.Equal(new[] { 2, 4 }, new[] { rally.MinEffect, rally.MaxEffect });
		// The bonus names another concern, so it must not change the Employment rally.
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.RALLY_RESULT, "ConcernName", "Health", "BonusRate", "0.5"));
		// The concern is set again after each bonus change because that is what recomputes the
		// effect range.
		rallies.SetConcern(rally, "Employment");
		Assert.Equal(4, rally.MaxEffect); // another concern's bonus
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.RALLY_RESULT, "ConcernName", "Employment", "BonusRate", "0.5"));
		rallies.SetConcern(rally, "Employment");
		// The matching 0.5 bonus scales both ends: 2 * 1.5 = 3 and 4 * 1.5 = 6.
		Assert.Equal(new[] { 3, 6 }, new[] { rally.MinEffect, rally.MaxEffect });

		World.Roll(5);
		rallies.DoCampaign(rally);
		// The roll of 5 is added to the starting 60 of Employment, and the whole budget of 3000 is
		// spent out of 5000.
		Assert.Equal(65, d.FindConcern("Employment").Value);
		Assert.Equal(2000, w.Human.Money);
		Assert.Equal(10 - GameVariablesQuery.GetInt("RallyLogistics"), w.Human.CommandPoints);
		d.FindConcern("Employment").Value = 98;
		World.Roll(5);
		rallies.SetBudget(rally, 1000);
		rallies.DoCampaign(rally);
		// A concern near its top is capped at 100 rather than reaching 98 + 5.
		Assert.Equal(100, d.FindConcern("Employment").Value);
	}

	[Fact]
	public void SettlingPaysForEveryScandalShownAndClearsThem() {
		World w = World.New().WithoutBonuses();
		StaffViewModel lawyer = World.Staff(w.Human, StaffType.Lawyer);
		lawyer.CurrentDistrict = "District2";
		DistrictViewModel d = w.District("District2");
		ScandalViewModel scandal = d.FindScandal(w.Human.Identifier);
		scandal.TokenCount = 2;
		// Two tokens plus one unchecked scandal make a DisplayCount of 3, which is the count the
		// price and ScandalsSettled are taken from.
		scandal.UncheckedCount = 1;
		w.Human.Money = 20000;
		w.Human.CommandPoints = 10;
		SettleController settles = World.Ctl<SettleController>();
		SettleViewModel settle = World.Make<SettleViewModel>();
		settles.SetStaff(settle, lawyer);
		settles.SetDistrict(settle, d);
		settles.SetBudget(settle, SettleController.CalculateSettlePrice(scandal.DisplayCount)); // as the settle panel does
		settles.DoSettle(settle);
		// (3 * 0.75)^2 * 3000 = 15187.5, so the fraction is dropped from the price.
		Assert.Equal(20000 - 15187, w.Human.Money); // (3 * 0.75)^2 * 3000
		Assert.Equal(3, settle.ScandalsSettled);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { scandal.TokenCount, scandal.UncheckedCount, scandal.DisplayCount });
	}

	[Fact]
	public void DailySalaryIsAFifthWithBonusesAndReplacingStaffCostsMoreEachTime() {
		World w = World.New().WithoutBonuses();
		StaffViewModel staff = World.Staff(w.Human, StaffType.Courier);
		staff.Salary = 1000;
		// The daily salary is a fifth of the salary: 1000 / 5 = 200.
		Assert.Equal(200, staff.DailySalary);
		Assert.Equal(400, CandidatesManagerController.ResolveReplacementCost(staff));
		w.Human.ReplaceStaffCount = 2;
		// With ReplaceStaffCount at 2 the replacement cost is 600, which is 200 more than at the
		// World's starting count.
		Assert.Equal(600, CandidatesManagerController.ResolveReplacementCost(staff));
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.STAFF_PERCENTAGE_SALARY_MODIFIER, "BonusRate", "0.5"));
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.SALARY_MODIFIER, "Amount", "3"));
		// The percentage bonus adds 1000 * 0.5 = 500 and the flat bonus adds 3, and the result
		// 1503 / 5 = 300.6 is rounded up to 301.
		Assert.Equal(301, staff.DailySalary); // ceil((1000 + 500 + 3) / 5)
	}
}

public class ScandalRules {
	[Fact]
	public void UncheckedScandalsAreRolledOneByOneAndADiscoveryCostsReputationAndPatrons() {
		World w = World.New().WithoutBonuses();
		DistrictViewModel d = w.District("District2");
		d.Population = 2000;
		// The candidate starts with 1000 of a population of 2000, and the opponent with none.
		w.Reputations("District2", 1000, 0);
		World.Relationship(d, w.Human, 50);
		ScandalViewModel scandal = d.FindScandal(w.Human.Identifier);
		ScandalController scandals = World.Ctl<ScandalController>();

		// two unchecked: the 1st token is found on a roll <= 10, the 2nd on <= 20
		scandal.UncheckedCount = 2;
		// 11 is above 10 and 21 is above 20, so neither roll reveals anything. Both unchecked
		// scandals still become tokens, and the call returns false.
		Assert.False(scandals.TryRevealUnchecked(scandal, new Dice(new[] { 11, 21 }), false));
		Assert.Equal(2, scandal.TokenCount);
		Assert.Equal(0, scandal.UncheckedCount);
		Assert.Equal(1000, d.FindReputation(w.Human.Identifier).Value);

		// 3rd token: found on <= 30; penalty 3 * 5% of the reputation, patrons lose 6% per scandal shown
		scandal.UncheckedCount = 1;
		// The count of scandals shown is taken before the reveal, while one scandal is still
		// unchecked.
		int shown = scandal.TokenCount + scandal.UncheckedCount;
		// A roll of exactly 30 counts as found, so the threshold is inclusive.
		Assert.True(scandals.TryRevealUnchecked(scandal, new Dice(new[] { 30 }), false));
		// 3 * 5% = 15% of 1000 is 150, which leaves 850.
		Assert.Equal(850, d.FindReputation(w.Human.Identifier).Value);
		Assert.Equal(3, shown);
		Assert.All(d.Patrons, p => Assert.Equal(41, p.FindRelationship(w.Human.Identifier).Value)); // 50 - 50 * 0.06 * 3
		Assert.Equal(3, scandal.TokenCount);

		// the candidate's scandal-check bonus and the opponent's raise the chance
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.SCANDAL_CHECK, "BonusRate", "0.1"));
		w.Ai.Bonuses.Add(World.Bonus(CandidateBonusType.OPPONENT_SCANDAL_CHECK, "BonusRate", "0.05"));
		// For the human, the three tokens give 30, its own 0.1 rate adds 10 and the opponent's
		// 0.05 adds 5, for 45. Neither bonus applies to the AI's own chance, so that stays at 30.
		Assert.Equal(45, ScandalController.ComputeDiscoveryChance(3, w.Human.Identifier));
		Assert.Equal(30, ScandalController.ComputeDiscoveryChance(3, w.Ai.Identifier));
	}
}

public class CampaignRules {
	[Fact]
	public void WeeklyDecayHitsTheThreeLeastVisitedDistrictsOutsideHqAndFullyOwnedOnesThenResetsVisits() {
		World w = World.New();
		string[] ids = { "District1", "District2", "District3", "District4", "District5", "District6", "District7", "District8" };
		foreach (string id in ids) {
			DistrictViewModel d = w.District(id);
			d.Population = 1000;
			w.Reputations(id, 400, 0);
			// Every district starts out the same, so the visits and ownership set below are the
			// only things that decide which districts decay.
			World.Relationship(d, w.Human, 50);
		}
		// visits: District2 and District3 least visited, District4 never but fully owned, District5 next
		int[] visits = { 0, 0, 0, 0, 1, 2, 3, 4 };
		// District1 has no visits either, yet it is expected to keep its 400.
		for (int i = 0; i < ids.Length; i++) w.District(ids[i]).FindVisit(w.Human.Identifier).Count = visits[i];
		w.Reputations("District4", 900, 0);
		// A reputation of 900 of 1000 and a relationship of 90 make District4 fully owned, so it
		// is spared although it was never visited.
		World.Relationship(w.District("District4"), w.Human, 90);

		ReputationDecayManagerViewModel decay = World.Make<ReputationDecayManagerViewModel>();
		decay.ModelCenter = w.ModelCenter;
		World.Ctl<ReputationDecayManagerController>().ApplyReputationDecay(decay);

		// 600 / 1000 is the share of voters not held by the candidate: 400 * 0.6 * 0.5 = 120,
		// which leaves 280.
		int decayed = 400 - (int)(400 * (600f / 1000) * 0.5f); // 280
		string[] hit = { "District2", "District3", "District5" };
		foreach (string id in ids) {
			int expected = id == "District4" ? 900 : hit.Contains(id) ? decayed : 400;
			Assert.Equal(expected, w.District(id).FindReputation(w.Human.Identifier).Value);
			// The visit counts of every district are reset to 0, hit or not.
			Assert.Equal(0, w.District(id).FindVisit(w.Human.Identifier).Count);
		}
		// The decay items are sorted by id so that the comparison does not depend on the order
		// they were made in.
		Assert.Equal(hit, decay.DecayItems.Where(i => i.CandidateId == w.Human.Identifier).Select(i => i.District.Identifier).OrderBy(id => id).ToArray());
		// Every decay item, whichever candidate it belongs to, carries the same 120.
		Assert.All(decay.DecayItems, i => Assert.Equal(120, i.DecayAmount));
	}

	[Fact]
	public void FullyOwningADistrictGivesItsBonusAndLosingItTakesItBack() {
		World w = World.New();
		DistrictViewModel d = w.District("District2");
		d.Population = 1000;
		CandidatesManagerController candidates = World.Ctl<CandidatesManagerController>();
		string bonusType = d.Bonuses[0].Type;
		// The count is taken by bonus id, so it catches a district bonus that was added twice.
		Func<int> count = () => w.Human.Bonuses.Count(b => b.Id == d.Bonuses[0].Id);

		w.Reputations("District2", 800, 0);
		World.Relationship(d, w.Human, 79);
		candidates.ResolveDistrictCaptureEffects(w.Candidates, d);
		// 800 of 1000 is enough reputation, but the patrons have to reach 80.
		Assert.Equal(0, count()); // reputation enough, patrons not
		World.Relationship(d, w.Human, 80);
		candidates.ResolveDistrictCaptureEffects(w.Candidates, d);
		Assert.Equal(1, count());
		Assert.Equal(bonusType, w.Human.Bonuses.First(b => b.Id == d.Bonuses[0].Id).Type);
		candidates.ResolveDistrictCaptureEffects(w.Candidates, d);
		// Resolving again while the district is still owned does not add the bonus a second time.
		Assert.Equal(1, count()); // not twice
		w.Reputations("District2", 799, 0);
		candidates.ResolveDistrictCaptureEffects(w.Candidates, d);
		// One voter less than 800 loses the district, and the bonus is removed with it.
		Assert.Equal(0, count());
	}

	[Fact]
	public void EachDayBothCandidatesGetTenCommandPointsPlusTheirBonuses() {
		World w = World.New().WithoutBonuses();
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.ADD_COMMAND_POINTS, "Amount", "2"));
		w.Human.Bonuses.Add(World.Bonus(CandidateBonusType.LAZY, "Amount", "-3"));
		w.Human.CommandPoints = 0;
		w.Ai.CommandPoints = 0;
		World.Ctl<CandidatesManagerController>().AssignCommandPoints(w.Candidates);
		// 10 + 2 - 3 = 9 for the human. The AI has no bonuses and gets the base 10.
		Assert.Equal(9, w.Human.CommandPoints);
		Assert.Equal(10, w.Ai.CommandPoints);
	}
}

public class TurnRules {
	[Fact]
	public void SwitchingTurnsGivesActionsBackAndCountsDownTheOpponentsThreatsAndOwnBlockades() {
		World w = World.New();
		CandidatesManagerController turns = World.Ctl<CandidatesManagerController>();
		StaffViewModel aiStaff = World.Staff(w.Ai, StaffType.Security);
		StaffViewModel humanStaff = World.Staff(w.Human, StaffType.Courier);
		// The AI's staff has used an action, so the turn switch is shown to reset it.
		aiStaff.ConsumeAction();
		humanStaff.TerrorCount = 2; // threatened by the AI
		DistrictViewModel d = w.District("District5");
		d.MarkAsBlocked(w.Ai.Identifier, 2);
		// The AI starts in debt, to check how it is topped up when its turn begins.
		w.Ai.Money = -100;

		turns.SwitchTurn(w.Candidates); // the AI's turn
		Assert.Same(w.Ai, w.Candidates.CurrentCandidate);
		Assert.Equal(0, aiStaff.actionCount);
		// At the start of the AI's turn the human's threat count and the AI's blockade each lose
		// one, so the district stays blocked at 1.
		Assert.Equal(1, humanStaff.TerrorCount);
		Assert.Equal(1, d.BlockedCount);
		Assert.True(d.Blocked);
		Assert.Equal(w.Ai.TotalStaffDailySalary, w.Ai.Money); // an AI in debt gets its salaries' worth

		turns.SwitchTurn(w.Candidates);
		Assert.Same(w.Human, w.Candidates.CurrentCandidate);
		// The human's turn counts down neither the AI's threats nor the AI's blockades.
		Assert.Equal(1, humanStaff.TerrorCount); // the human's turn doesn't count the AI's threats down
		Assert.True(d.Blocked);
		turns.SwitchTurn(w.Candidates);
		Assert.Equal(0, humanStaff.TerrorCount);
		// The AI's next turn brings both to 0, and the blockade is lifted.
		Assert.False(d.Blocked);
	}
}

public class AiRules {
	/// <summary>
	/// The consideration holds fixed values, and its ComputeUtilities does nothing, so the scorer
	/// works only with what each test sets.
	/// </summary>
	sealed class Consideration : ITaskConsideration {
		public int Rank { get; set; }
		public float Bonus { get; set; }
		public float Multiplier { get; set; }
		public string Reason { get; set; }
		public void Clear() { }
		public void ComputeUtilities(PossibleAssignment assignment) { }
	}

	[Fact]
	public void ATaskScoreTakesTheHighestRankSumsBonusesMultipliesMultipliersAndAnyZeroVetoes() {
		TaskScorer scorer = new TaskScorer("Rally");
		scorer.Add(new Consideration { Rank = 2, Bonus = 1, Multiplier = 2 });
		scorer.Add(new Consideration { Rank = 5, Bonus = 3, Multiplier = 0.5f });
		scorer.Add(new Consideration { Rank = 0, Bonus = 0, Multiplier = 3 });
		PossibleAssignment assignment = new PossibleAssignment();
		// MaxRank is the highest rank, 5. TotalBonus is 1 + 3 + 0 = 4, FinalMultiplier is 2 * 0.5
		// * 3 = 3, and Weight is 4 * 3 = 12.
		scorer.AssignUtilityValues(assignment);
		Assert.Equal(5, assignment.MaxRank);
		Assert.Equal(4f, assignment.TotalBonus);
		Assert.Equal(3f, assignment.FinalMultiplier);
		Assert.Equal(12f, assignment.Weight);
		Assert.Null(assignment.Reason);

		// A multiplier of 0 vetoes the task. The same assignment is scored again, and every value,
		// the rank of 9 included, goes to 0 while the vetoing consideration's reason is kept.
		scorer.Add(new Consideration { Rank = 9, Bonus = 9, Multiplier = 0, Reason = "Unreachable" });
		scorer.AssignUtilityValues(assignment);
		Assert.Equal(new object[] { 0, 0f, 0f, "Unreachable" }, new object[] { assignment.MaxRank, assignment.TotalBonus, assignment.FinalMultiplier, assignment.Reason });
	}
}

public class EventRules {
	// An event's random staff of the current candidate or of his opponent: the last one listed, the only one who can act.
	[Fact]
	public void AnEventsRandomStaffCanBeTheLastOneListed() {
		World w = World.New();
		EventsSystemViewModel events = World.Make<EventsSystemViewModel>();
		events.CurrentCandidate = w.Human;
		foreach (string type in new[] { "Game.GetRandomStaff", "Game.GetOpponentRandomStaff" }) {
			// The first action type picks the current candidate's staff and the second picks the
			// opponent's.
			CandidateViewModel owner = type == "Game.GetRandomStaff" ? w.Human : w.Ai;
			foreach (StaffViewModel s in owner.StaffList) s.DisableCount = 1;
			// Every staff member but the last is disabled, so a correct pick can only be the last
			// one in the list.
			owner.StaffList[owner.StaffList.Count - 1].DisableCount = 0;
			EventData data = new EventData();
			// The event declares a "Staff" variable, and the action writes its pick into it.
			data.Variables.Add(new Common.NamedString { Name = "Staff" });
			EventNonChoiceAction action = (EventNonChoiceAction)Activator.CreateInstance(typeof(EventNonChoiceAction).Assembly.GetType(type)); // internal
			// The result property is set through reflection so that it points the action's output
			// at the "Staff" variable.
			action.GetType().GetProperty("result").SetValue(action, new Common.NamedString { OtherHolderName = "Staff" });
			action.Container = GameManager.Container;
			action.Execute(events, data);
			Assert.Equal(owner.StaffList[owner.StaffList.Count - 1].Identifier, data.Variables.Strings.Get("Staff").Value);
		}
	}
}
