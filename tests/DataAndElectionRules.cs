// The data files as the game reads them and the election count, on a campaign set up as the game sets it up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Game;
using Xunit;

public class DataRules {
	[Fact]
	public void TheIslandsDistrictsComeFromTheDistrictsXmlWithTheWholePopulationShared() {
		World w = World.New();
		Assert.Equal(8, w.ModelCenter.DistrictsManager.CurrentMapDistricts.Count);
		Assert.Equal(20000, w.ModelCenter.DistrictsManager.CurrentMapDistricts.Sum(d => d.Population));
		DistrictViewModel d3 = w.District("District3");
		Assert.Equal("Old Town", d3.Name);
		Assert.Equal(new[] { "Health:60", "Religion:40" }, d3.Concerns.Select(c => c.Name + ":" + c.Value).ToArray());
		Assert.Equal(new[] { "District1", "District2", "District4", "District6" }, d3.Neighbors.ToArray());
		CandidateBonusViewModel bonus = d3.Bonuses.Single();
		Assert.Equal(CandidateBonusType.RALLY_RESULT.Name, bonus.Type);
		Assert.Equal("Health", bonus.GetParameter("ConcernName"));
		Assert.Equal(0.2f, bonus.GetParameterAsFloat("BonusRate"), 3);
		Assert.Equal(new[] { PatronType.Funds, PatronType.Influence, PatronType.Popularity }, d3.Patrons.Select(p => p.Type).ToArray());
	}

	[Fact]
	public void ATraitFromTheBonusesXmlActsOnTheCandidate() {
		World w = World.New().WithoutBonuses();
		BonusSetData traits = World.Query<BonusSetData>("GetBonusSet", "Name", "Traits");
		Assert.True(traits.EntryCount > 0);
		BonusEntryData wealthy = World.Query<BonusEntryData>("GetBonusEntry", "Id", "Wealthy");
		Assert.Equal(CandidateBonusType.STARTING_FUNDS_MODIFIER.Name, wealthy.Bonus.Type);
		World.Ctl<CandidateController>().AddBonus(w.Human, World.Ctl<CandidateBonusController>().CreateCandidateBonus(wealthy.Bonus));
		int money = w.Human.Money;
		World.Ctl<ModelCenterController>().ResolveStartingBonuses(w.ModelCenter);
		Assert.Equal(money + 5000, w.Human.Money);
	}

	[Fact]
	public void EveryGameVariableTheGameReadsIsInGameVariablesXml() {
		List<string> missing = new List<string>();
		int read = 0;
		// Every static field in the game's assembly whose type is a non-generic Game.*GameVariable
		// is read through its Value getter; a getter that throws comes back as
		// TargetInvocationException and is listed as missing.
		foreach (Type t in typeof(GameSignals).Assembly.GetTypes()) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (f.FieldType.Namespace != "Game" || !f.FieldType.Name.EndsWith("GameVariable") || f.FieldType.IsGenericTypeDefinition) continue;
				object variable = f.GetValue(null);
				// A field not yet set holds null and has no Value to read, so it is neither
				// counted nor listed.
				if (variable == null) continue;
				try {
					f.FieldType.GetProperty("Value").GetValue(variable);
					read++;
				} catch (TargetInvocationException) {
					missing.Add(t.Name + "." + f.Name);
				}
			}
		}
		Assert.Empty(missing);
		// Guards against a scan that finds no variables at all, which would pass Assert.Empty with
		// nothing checked.
		Assert.True(read > 20, read + " variables read");
	}
}

/// <summary>
/// The vote counters are built and queried by reflection, so a renamed member or constructor shows
/// up as a missing-member exception, not a build error.
/// </summary>
public class ElectionRules {
	// The game's vote counters are internal to the game: reached by reflection.
	static readonly Assembly Game = typeof(DistrictViewModel).Assembly;
	static object Call(object target, string method, params object[] args) { return target.GetType().GetMethod(method).Invoke(target, args); }
	static int Get(object target, string property) { return (int)target.GetType().GetProperty(property).GetValue(target); }

	// Every district: 1000 people, both candidates equal on patrons, platform, scandals and actions.
	static World EvenIsland() {
		// All issues are named NoConcern, and each district gets 1000 people, patrons at 50 apiece
		// and 400/400 reputation, leaving 200 undecided and every factor tied.
		World w = World.New();
		foreach (IssueViewModel issue in w.Human.Issues.Concat(w.Ai.Issues)) issue.Name = "NoConcern";
		foreach (DistrictViewModel d in w.ModelCenter.DistrictsManager.CurrentMapDistricts) {
			d.Population = 1000;
			World.Relationship(d, w.Human, 50);
			World.Relationship(d, w.Ai, 50);
			w.Reputations(d.Identifier, 400, 400);
		}
		return w;
	}

	[Fact]
	public void ADistrictVotesForSupportersAndSharesUndecidedVotersByFiveFactors() {
		World w = EvenIsland();
		DistrictViewModel d = w.Reputations("District2", 400, 300); // 300 undecided: 60 per factor
		// Each call builds a fresh counter for the district, so it sees the reputations, scandals
		// and actions as they stand at that moment.
		Func<object> count = () => Activator.CreateInstance(Game.GetType("Game.DistrictVotingHandler"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { d }, null);
		object votes = count();
		// 460 is 400 supporters plus the reputation factor's 60; the four tied factors' 240 stay
		// home.
		Assert.Equal(460, Get(votes, "Candidate1Votes")); // ahead on reputation only
		Assert.Equal(300, Get(votes, "Candidate2Votes"));
		Assert.Equal(240, Get(votes, "UndecidedVoters"));

		World.Relationship(d, w.Human, 60); // patrons
		d.FindScandal(w.Human.Identifier).TokenCount = 1; // more scandals: the opponent wins that part
		votes = count();
		// The patrons factor adds another 60 for the human (460 to 520), and the scandal factor
		// adds 60 for the opponent (300 to 360).
		Assert.Equal(520, Get(votes, "Candidate1Votes"));
		Assert.Equal(360, Get(votes, "Candidate2Votes"));

		d.AddElectionDayAction(new PowerInterruptionAction(d, 100, 0));
		d.AddElectionDayAction(new DistractVotersAction(d, 100)); // 200 undecided vote: 40 per factor
		votes = count();
		// 380 equals 400 - 100 + 2×40, with the reputation and patrons factors; 340 equals 300 +
		// 40, from the scandal factor; and 1000 - 380 - 340 leaves 280.
		Assert.Equal(380, Get(votes, "Candidate1Votes"));
		Assert.Equal(340, Get(votes, "Candidate2Votes"));
		Assert.Equal(280, Get(votes, "UndecidedVoters"));
	}

	[Fact]
	public void TheCountAlternatesTheWidestWinsOfEachSideThenTheRestAndTotalsTheVotes() {
		World w = EvenIsland();
		// With 100 undecided in each of these districts, a factor is worth 20 votes, so the
		// reputation leader gains 20 (900 to 920, 600 to 620, 700 to 720).
		w.Reputations("District1", 900, 0);   // 920 - 0
		w.Reputations("District2", 600, 300); // 620 - 300
		w.Reputations("District3", 0, 900);   // 0 - 920
		w.Reputations("District4", 200, 700); // 200 - 720
		// The true argument lets Activator use a non-public parameterless constructor.
		object manager = Activator.CreateInstance(Game.GetType("Game.ElectionCountManager"), true);
		Call(manager, "ProcessVoterCount", w.ModelCenter);
		List<string> order = new List<string>();
		while ((bool)manager.GetType().GetProperty("HasMore").GetValue(manager)) {
			// get_District is the District property's getter, invoked as a method.
			order.Add(((DistrictViewModel)Call(Call(manager, "GetNextVotingHandler"), "get_District")).Identifier);
		}
		// Sides alternate: the human's widest win (920), the opponent's widest (920), then the
		// next of each (a 320 margin, then a 520 margin).
		Assert.Equal(new[] { "District1", "District3", "District2", "District4" }, order.Take(4).ToArray());
		// The four untouched districts are tied 400-400 and may come in any order, hence the sort.
		Assert.Equal(new[] { "District5", "District6", "District7", "District8" }, order.Skip(4).OrderBy(id => id).ToArray());
		// The human's 3340 votes over all 8000 people gives 0.4175.
		Assert.Equal((920 + 620 + 200 + 4 * 400) / 8000f, (float)Call(manager, "ResolveCandidate1Percentage"), 4);
		// The opponent has 0+300+920+720+1600 = 3540, so the margin is -200/8000 = -0.025.
		Assert.Equal((3340 - 3540) / 8000f, (float)Call(manager, "ResolveWinningPercentage"), 4);
	}
}
