// The candidate's and the special staff's actions (B14-B20), replacing a staff member (B23) and inspecting the map (B24, B25), each through the human's turn.
using System.Collections;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CandidateActionJobs {
	// The human's turn with a staff member picked on the HUD: the candidate (with that unique action, if given) or a
	// staff member hired as that type.
	static Play Picked(StaffType type, string uniqueAction, out StaffViewModel staff, out DistrictViewModel district) {
		Play play = Play.HumanTurn();
		if (type == StaffType.Candidate) {
			if (uniqueAction != null) play.Human.UniqueAction = uniqueAction;
			staff = play.Human.GetCandidateStaff();
		} else {
			// The first non-candidate staff member is retyped in place. First throws if the human
			// has no such staff member.
			staff = play.Human.StaffList.First(s => s.Type != StaffType.Candidate);
			staff.Type = type;
		}
		district = play.District(staff.CurrentDistrict);
		play.Send("SelectStaff StaffViewModel=" + staff.Identifier);
		return play;
	}

	/// <summary>
	/// GetProperty gives null for a name the type lacks, so a misspelt name fails here with
	/// NullReferenceException rather than a clear message.
	/// </summary>
	static object Property(object owner, string name) { return owner.GetType().GetProperty(name).GetValue(owner); }

	// The human ends the last day; the election counts the district: its candidate 1 votes, candidate 2 votes and voters staying home.
	static int[] ElectionDayVotes(Play play, DistrictViewModel district) {
		play.EndTurn();
		play.Until("DistrictSelectedDuringElection", 300);
		foreach (object count in Play.Field<IList>(Play.Field<object>(play.Scene.Get<ElectionView>(), "electionCountManager"), "votingHandlerList")) {
			// Property returns object, so == compares references: the count must hold this very
			// DistrictViewModel instance. The three values come back in the order the callers
			// compare against: candidate 1 votes, candidate 2 votes, voters staying home.
			if (Property(count, "District") == district) return new[] { (int)Property(count, "Candidate1Votes"), (int)Property(count, "Candidate2Votes"), (int)Property(count, "UndecidedVoters") };
		}
		// No count for the district gives null, and the callers' Assert.Equal then fails.
		return null;
	}

	[Fact]
	public void B14_InvestigateExposesTheOpponentsHiddenScandalsInTheDistrict() {
		StaffViewModel candidate;
		DistrictViewModel d;
		Play play = Picked(StaffType.Candidate, "Investigate", out candidate, out d);
		Toggle[] toggles = play.Scene.Get("ActionsPanelHandler").GetComponentsInChildren<Toggle>(true);
		Assert.True(toggles.Single(t => t.name == "investigateButton").gameObject.activeSelf); // the candidate's unique action only
		Assert.False(toggles.Single(t => t.name == "expelButton").gameObject.activeSelf);
		play.Send("RequestInvestigate");
		play.Send("Hover InvestigateView.executeButton"); // greyed out, no scandal here: its hover text says why
		// The text as Look prints it: the object's path in brackets, then the translation on an
		// indented line.
		Assert.Contains("[MainScene/HoverText]\n    " + LocalizationCenter.GetTranslation("CantInvestigateNoScandals"), Play.Log(Host.Program.Look));
		Assert.DoesNotContain("CantInvestigateNoScandals", Play.Log(Host.Program.Look)); // a term, not its id
		play.Send("CloseInvestigateActionPanel");
		ScandalViewModel scandal = d.FindScandal(play.Ai.Identifier);
		scandal.TokenCount = 2; // hidden
		int money = play.Human.Money;
		play.Send("RequestInvestigate");
		// Taken before executing, so its Budget is the price checked against the money below.
		InvestigateViewModel investigate = play.Scene.Get<InvestigateView>().Investigate;
		play.Send("InvestigateView.ExecuteDoInvestigate");
		// Both hidden tokens move out of TokenCount into UncheckedCount: (2, 0) becomes (0, 2).
		Assert.Equal(new[] { 0, 2 }, new[] { scandal.TokenCount, scandal.UncheckedCount }); // rolled at the next daily check
		Assert.True(investigate.Exposed);
		Assert.Equal(money - investigate.Budget, play.Human.Money);
		Assert.True(play.Dispatched("ShowScandalStatus"));
	}

	[Fact]
	public void B15_ExpelPushesAnOpponentStaffToANeighbouringDistrict() {
		StaffViewModel candidate;
		DistrictViewModel d;
		Play play = Picked(StaffType.Candidate, "Expel", out candidate, out d);
		play.Send("RequestExpel");
		Assert.False(Host.Program.Type(play.Scene, "ExpelView.ExecuteDoExpel")); // greyed out: no opponent staff here
		StaffViewModel target = play.Ai.GetCandidateStaff(), staff = play.Ai.StaffList.First(s => s != target);
		target.CurrentDistrict = staff.CurrentDistrict = d.Identifier; // the opponent's candidate and a staff here: two listed, as the opponent's list holds them
		// The one of the two that comes first in the opponent's StaffList gets the toggle that is
		// on by default. Toggle [1] picks the other one, which is the one expelled.
		StaffViewModel first = play.Ai.StaffList.First(s => s == target || s == staff), second = first == target ? staff : target;
		int money = play.Human.Money;
		play.Send("CloseExpelActionPanel"); // its toggle off, and on again: the target toggles show the opponent's staff in the district, the first one on
		play.Send("RequestExpel");
		// Read once the panel is open again and before executing, so it is the price charged.
		int price = play.Scene.Get<ExpelView>().Expel.Budget;
		play.Send("OpponentStaffSelectionHandler.targetToggles[1]=true"); // the README's line (the Terrorize panel's handler is closed)
		play.Send("ExpelView.ExecuteDoExpel");
		// The picked staff ends in one of d's neighbours, and the unpicked one stays in d.
		Assert.Contains(second.CurrentDistrict, d.Neighbors);
		Assert.Equal(d.Identifier, first.CurrentDistrict);
		Assert.Equal(money - price, play.Human.Money);
		Assert.True(play.Dispatched("ShowTargettedStaffStatus"));
	}

	[Fact]
	public void B16_ReportCutsTheOpponentsReputationForItsScandals() {
		StaffViewModel reporter;
		DistrictViewModel d;
		Play play = Picked(StaffType.Reporter, null, out reporter, out d);
		Assert.False(Host.Program.Type(play.Scene, "RequestInvestigate")); // a candidate's action: hidden for a staff member
		d.FindReputation(play.Human.Identifier).Value = 0;
		// The opponent holds the whole population and has one scandal token, which leaves room for
		// a cut anywhere in 1..Population-1.
		d.FindReputation(play.Ai.Identifier).Value = d.Population;
		d.FindScandal(play.Ai.Identifier).TokenCount = 1;
		int money = play.Human.Money;
		play.Send("RequestReport");
		int cut = play.Scene.Get<ReportView>().Report.ReputationChange;
		Assert.InRange(cut, 1, d.Population - 1);
		play.Send("ReportView.ExecuteDoReport");
		// For example, Population 1000 and a cut of 150 leave the opponent at 850.
		Assert.Equal(d.Population - cut, d.FindReputation(play.Ai.Identifier).Value);
		// Report is charged the game variable, not a budget read from the view model as in B14 and
		// B15.
		Assert.Equal(money - GameVariablesQuery.GetInt("ReportPrice"), play.Human.Money);
	}

	[Fact]
	public void B17_PeoplePowerSpendsExtraCommandPointsForReputation() {
		StaffViewModel activist;
		DistrictViewModel d;
		Play play = Picked(StaffType.Activist, null, out activist, out d);
		d.FindReputation(play.Human.Identifier).Value = d.Population / 2; // undecided voters to win
		// The logistics cost is resolved before the panel opens, while CommandPoints is still
		// untouched.
		int points = play.Human.CommandPoints, cost = LogisticsUtils.ResolveLogistics(activist, d, "PeoplePowerLogistics");
		play.Send("RequestPeoplePower");
		play.Send("PeoplePowerView.DoNext"); // one more command point
		play.Send("PeoplePowerView.ExecuteDoPeoplePower");
		// The extra point from DoNext comes on top of the cost: 10 points with cost 3 leave 6.
		Assert.Equal(points - cost - 1, play.Human.CommandPoints);
		Assert.True(d.FindReputation(play.Human.Identifier).Value > d.Population / 2);
		Assert.True(play.Dispatched("PeoplePowerExecuted"));
	}

	[Fact]
	public void B18_InspireTurnsMoneyIntoCommandPoints() {
		StaffViewModel preacher;
		DistrictViewModel d;
		Play play = Picked(StaffType.Preacher, null, out preacher, out d);
		int points = play.Human.CommandPoints, money = play.Human.Money, cost = LogisticsUtils.ResolveLogistics(preacher, d, "InspireLogistics");
		play.Send("RequestInspire");
		int gain = InspireController.ResolveLogisticsEffect(play.Scene.Get<InspireView>().Inspire, play.Human);
		// A gain above the cost makes the net change positive. For example, 5 points with cost 2
		// and gain 4 leave 7.
		Assert.True(gain > cost);
		play.Send("InspireView.ExecuteDoInspire");
		Assert.Equal(points - cost + gain, play.Human.CommandPoints);
		Assert.Equal(money - GameVariablesQuery.GetInt("InspirePrice"), play.Human.Money);
	}

	[Fact]
	public void B19_DistractVotersKeepsTheUndecidedFromThePollsOnElectionDay() {
		StaffViewModel candidate;
		DistrictViewModel d;
		Play play = Picked(StaffType.Candidate, null, out candidate, out d);
		play.AnswerEvent(); // its effects on the districts come before the votes are set
		play.Campaign.DayCount = 1; // the last day
		d.FindReputation(play.Human.Identifier).Value = d.Population - 100; // 100 undecided
		int money = play.Human.Money;
		play.Send("RequestDistractVoters");
		// Exactly the slider's 4000 is charged below.
		play.Send("DistractVotersView.budgetHandler.budgetSlider=4000");
		play.Send("DistractVotersView.ExecuteDoDistractVoters");
		Assert.Equal(money - 4000, play.Human.Money);
		Assert.Equal(1, d.ElectionDayActionCount);
		// With distraction the undecided stay home, so the third count equals UndecidedVoterCount
		// and the first two are the bare reputations.
		int[] votes = ElectionDayVotes(play, d);
		// the undecided would have gone to the human, who leads the district on reputation
		Assert.Equal(new[] { d.FindReputation(play.Human.Identifier).Value, d.FindReputation(play.Ai.Identifier).Value, d.UndecidedVoterCount }, votes);
	}

	[Fact]
	public void B20_PowerInterruptionKeepsSupportersOfBothSidesHomeOnElectionDay() {
		StaffViewModel candidate;
		DistrictViewModel d;
		Play play = Picked(StaffType.Candidate, null, out candidate, out d);
		play.AnswerEvent();
		play.Campaign.DayCount = 1;
		int supporters = d.Population - 300; // no undecided
		d.FindReputation(play.Human.Identifier).Value = supporters;
		d.FindReputation(play.Ai.Identifier).Value = 300;
		play.Send("RequestPowerInterruption");
		play.Send("PowerInterruptionView.budgetHandler.budgetSlider=6000"); // the least: the human saves none of his supporters
		play.Send("PowerInterruptionView.ExecuteDoPowerInterruption");
		int[] votes = ElectionDayVotes(play, d);
		// Half of each side stays home, with integer division. With 2000 supporters the votes are
		// 1000 and 150, and 1150 stay home. With 2001 supporters the odd one votes (1001).
		Assert.Equal(new[] { supporters - supporters / 2, 150, supporters / 2 + 150 }, votes);
	}

	[Fact]
	public void B21_AStaffWhoseActionIsUsedCanNeitherDistractVotersNorCutThePower() {
		StaffViewModel candidate;
		DistrictViewModel d;
		Play play = Picked(StaffType.Candidate, null, out candidate, out d);
		play.Send("RequestRaiseFunds");
		play.Send("RaiseFundsView.ExecuteDoRaiseFunds"); // the day's action used
		Assert.False(candidate.CanExecuteActions());
		// Selected again so the HUD reflects the candidate after the action has been used.
		play.Send("SelectStaff StaffViewModel=" + candidate.Identifier);
		Assert.False(Host.Program.Type(play.Scene, "RequestDistractVoters")); // greyed out, as the other actions
		Assert.False(Host.Program.Type(play.Scene, "RequestPowerInterruption"));
	}

	[Fact]
	public void B23_ReplacingAStaffMemberHiresTheChosenTypeForTwiceItsDailySalary() {
		Play play = Play.HumanTurn();
		// The test relies on StaffList[1] being the row that SelectStaff(0) picks below; the
		// assert on staff.Type checks it.
		StaffViewModel staff = play.Human.StaffList[1];
		// The price is taken from the salary before the type changes: a salary of 300 costs 600.
		int money = play.Human.Money, cost = staff.DailySalary * 2;
		StaffType[] history = play.Human.StaffHistory.Select(s => s.Type).Append(StaffType.Reporter).ToArray(); // keeps the one who goes
		play.Send("OpenReplaceStaffPanel"); // the HUD's replace button
		ReplaceStaffView panel = play.Scene.Get<ReplaceStaffView>();
		Assert.True(Play.Field<GameObject>(panel, "root").activeSelf);
		panel.SelectStaff(0); // the first row's replace button
		Play.Field<StaffTypeSelector>(panel, "staffTypeSelector").Select(StaffType.Reporter); // the newcomer
		play.Send("ReplaceStaffView.DoReplace");
		Assert.Equal(StaffType.Reporter, staff.Type);
		Assert.Equal(money - cost, play.Human.Money);
		Assert.Equal(1, play.Human.ReplaceStaffCount);
		Assert.Equal(history, play.Human.StaffHistory.Select(s => s.Type));
		Assert.False(staff.CanExecuteActions()); // starts on the next turn
		// These are only the signals from the last OpenReplaceStaffPanel on, keeping names
		// containing "Replace" and TrackStaffAchievements, in this exact order. A new signal with
		// "Replace" in its name breaks this assert.
		Assert.Equal(new[] { "OpenReplaceStaffPanel", "Tutorial.Replacement", "TrackStaffAchievements", "ProcessReplaceStaff", "CloseReplaceStaffPanel" },
			play.Signals.Skip(play.Signals.LastIndexOf("OpenReplaceStaffPanel")).Where(s => s.Contains("Replace") || s == "TrackStaffAchievements"));
		Assert.False(Play.Field<GameObject>(panel, "root").activeSelf);
	}

	[Fact]
	public void B24_ClickingADistrictShowsItsInfoAndTheHudShowsTheCandidateAndTheGrid() {
		Play play = Play.HumanTurn();
		DistrictViewModel d = play.ModelCenter.DistrictsManager.CurrentMapDistricts.Last();
		play.Dispatch(GameSignals.DISTRICT_SELECTED_IN_WORLD, "DistrictId", d.Identifier); // a click on the district
		Assert.Same(d, play.Scene.Get<DistrictSelectionManagerView>().DistrictSelectionManager.SelectedDistrict);
		Assert.True(d.Selected);
		DistrictInfoPanelView info = play.Scene.Get<DistrictInfoPanelView>();
		Assert.True(Play.Field<GameObject>(info, "rootView").activeSelf);
		// The label shows the localized name upper-cased with the invariant culture.
		Assert.Equal(d.LocalizedName.ToUpperInvariant(), Play.Field<Text>(info, "districtNameLabel").text);
		Assert.Contains(d.RawData.StaticData.SoundSignalOnSelect, play.Signals);
		play.Send("OpenCandidateInfoPanel");
		CandidateInfoPanelView candidate = play.Scene.Get<CandidateInfoPanelView>();
		Assert.True(Play.Field<GameObject>(candidate, "rootView").activeSelf);
		Assert.Equal(play.Human.Name, Play.Field<Text>(candidate, "candidateNameLabel").text);
		play.Send("OpenMainInfoGrid");
		// RowCount is read after 0.1 s of play, not straight after the signal.
		play.Seconds(0.1f);
		Assert.Equal(play.ModelCenter.DistrictsManager.CurrentMapDistricts.Count, Play.Field<Common.GridContainer>(play.Scene.Get<MainInfoGridView>(), "grid").RowCount);
	}

	// The overlay toggles (the signal's name without Open/Close) and the widget each shows over every district.
	static readonly string[][] Overlays = {
		new[] { "PopulationOverlay", "PopulationOverlayView" }, new[] { "ReputationOverlay", "ReputationOverlayView" }, new[] { "UndecidedOverlay", "UndecidedOverlayView" }, new[] { "ConcernsOverlay", "ConcernsOverlayView" },
		new[] { "FundsOverlay", "FundsOverlayView" }, new[] { "BonusOverlay", "BonusOverlayView" }, new[] { "FundsPatronOverlay", "PatronOverlayView" },
		new[] { "CampaignPatronOverlay", "PatronOverlayView" }, new[] { "CommandRequirements", "CommandRequirementView" },
	};

	[Fact]
	public void B25_EachOverlayToggleShowsItsWidgetOverEveryDistrict() {
		Play play = Play.HumanTurn();
		int districts = play.ModelCenter.DistrictsManager.CurrentMapDistricts.Count;
		// FundsPatronOverlay and CampaignPatronOverlay both map to PatronOverlayView, so the same
		// widgets serve both toggles; each is closed before the next is opened.
		foreach (string[] overlay in Overlays) {
			// The widgets are found before the toggle opens them. Single throws unless exactly one
			// type in GameSignals' assembly has that name. FindObjectsOfType skips inactive
			// objects, so the widget components must be active while their rootView is off.
			Object[] widgets = Object.FindObjectsOfType(typeof(GameSignals).Assembly.GetTypes().Single(t => t.Name == overlay[1]));
			play.Send("Open" + overlay[0]);
			// Exactly one shown widget per district.
			Assert.Equal(districts, widgets.Count(w => Play.Field<GameObject>(w, "rootView").activeSelf));
			play.Send("Close" + overlay[0]);
			Assert.DoesNotContain(widgets, w => Play.Field<GameObject>(w, "rootView").activeSelf);
		}
		Assert.Contains("Tutorial.Overlay", play.Signals);
	}
}
