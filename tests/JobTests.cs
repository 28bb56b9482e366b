// One test a job (see the jobs map), through the whole game as the start program runs it: the player's buttons, the
// frames, and the job's result.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Query;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SetupJobs {
	[Fact]
	public void A1_BackToTheTitleScreenFromAGameLoadsTheTitleBackdrop() {
		Play play = Play.QuickGame();
		Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("TitleMockGame").isLoaded);
		play.Send("OpenGameMenu");
		play.Send("GameMenuHandler.OpenMainMenu");
		play.Until("OpenTitleScreen", 10);
		Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("TitleMockGame").isLoaded);
	}

	[Fact]
	public void A2_NewOnePlayerGameCreatesHumanAndAiCandidatesAndTheDistricts() {
		Play play = Play.Title();
		play.Send("StartNewOnePlayerGame");
		play.Until("Tutorial.CandidateGeneration", 10); // the setup panels open on candidate selection
		Assert.Equal(SetupMode.SinglePlayer, play.ModelCenter.SetupMode);
		Assert.Equal(new[] { "Human", "AI" }, play.Candidates.Candidates.Select(c => c.PlayerType).ToArray());
		Assert.True(play.Dispatched("DistrictsLoaded"));
		Assert.Equal(8, play.ModelCenter.DistrictsManager.Districts.Count(d => d.DistrictSet == World.Island)); // every island's, Summer Island's among them
	}

	[Fact]
	public void A10_QuickPlaySetsUpACampaignOnARandomIslandAndHq() {
		Play play = Play.QuickGame();
		DistrictsManagerViewModel districts = play.ModelCenter.DistrictsManager;
		Assert.False(string.IsNullOrEmpty(districts.SelectedDistrictSet));
		Assert.NotEmpty(districts.CurrentMapDistricts);
		Assert.NotNull(districts.FindDistrictInCurrentMap(play.Human.StartingDistrict)); // an HQ on that island (A8 checks what the final setup does there)
		Assert.Equal(play.Campaign.TotalDays, play.Campaign.DayCount);
	}

	[Fact]
	public void A11_QuickPlaySettingsAreKeptInPlayerPrefs() {
		Play play = Play.Title();
		play.Send("OpenQuickPlaySettings");
		play.Seconds(1);
		QuickPlaySettingsViewModel settings = play.Scene.Get<QuickPlaySettingsView>().QuickPlaySettings;
		int length = settings.CampaignLength;
		play.Send("QuickPlaySettingsView.SeletNextCampaignLength");
		Assert.NotEqual(length, settings.CampaignLength);
		Assert.Equal(settings.CampaignLength, PlayerPrefs.GetInt("PoliticalAnimals.QuickPlaySettings.CampaignLength"));
		string difficulty = settings.Difficulty;
		play.Send("QuickPlaySettingsView.SelectNextDifficulty");
		Assert.NotEqual(difficulty, settings.Difficulty);
		Assert.Equal(settings.Difficulty, PlayerPrefs.GetString("PoliticalAnimals.QuickPlaySettings.Difficulty"));
	}

	[Fact]
	public void A12_BootLoadsTheStaticDataAndRegistersItsQueries() {
		Play.Title();
		foreach (string query in new[] { "GetDistrictData", "GetDistrictSetDataById", "GetBonusEntry", "GetCandidateActionEntries", "GetEventData",
				"GetStaffStaticData", "GetCharacterStaticData", "GetDifficultyType", "GetAllStartingFundsData", "GetOpponentType", "GetNewNameWithProperty" }) {
			Assert.True(QuerySystem.HasResolver(query), query);
		}
		Assert.Equal(8, World.Query<DistrictSetData>("GetDistrictSetDataById", "Id", World.Island).Count);
		Assert.NotEmpty(QuerySystem.Query<CandidateActionEntry[]>("GetCandidateActionEntries"));
	}
}

public class PresentationJobs {
	[Fact]
	public void C11_WorldTimeStopsWhenPausedAndRunsFastForTheAi() {
		Play play = Play.Title();
		Common.Time.TimeReference world = Common.Time.TimeReferencePool.GetInstance().Get("WorldTime");
		play.Dispatch(GameSignals.PAUSE_WORLD); // as the game menu does
		Assert.Equal(0f, world.TimeScale);
		play.Dispatch(GameSignals.RESUME_WORLD);
		Assert.Equal(GameVariablesQuery.GetFloat("WorldTimeScale"), world.TimeScale);
		play.Dispatch(GameSignals.SPEED_UP_WORLD); // as the turn sequence does for the AI
		Assert.Equal(3f, world.TimeScale);
	}

	[Fact]
	public void I1_GameMenuPausesTheWorldAndKeepsLanguageAndVolumes() {
		Play play = Play.Title();
		play.Send("OpenGameMenu");
		play.Seconds(1);
		Assert.True(play.Dispatched("PauseWorld"));
		play.Send("GameMenuHandler.musicVolumeSlider=0.25");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("PoliticalAnimals.Settings.MusicVolume"));
		play.Send("GameMenuHandler.NextLanguage");
		Assert.True(play.Dispatched("ChangeLanguage"));
		play.Send("CloseGameMenu");
		play.Seconds(1);
		Assert.True(play.Dispatched("ResumeWorld"));
		play = Play.Built(); // the next start, with the player's settings: the closed menu's sliders set the volumes
		PlayerPrefs.SetFloat("PoliticalAnimals.Settings.MusicVolume", 0.25f);
		PlayerPrefs.SetFloat("PoliticalAnimals.Settings.MasterVolume", 0.5f);
		HostLoop.Frames(2);
		Assert.True(play.Dispatched("SetBgmVolume") && play.Dispatched("SetMasterVolume"));
		Assert.Equal(0.5f, Play.Field<Slider>(play.Scene.Get("GameMenuHandler"), "masterVolumeSlider").value);
		Assert.Equal("", play.Errors.ToString());
	}
}

public class AchievementJobs {
	[Fact]
	public void H1_TrackedAchievementGoesUpUnlocksAtItsMaximumAndIsStoredInThePlayersDatabase() {
		Play play = Play.Title();
		AchievementViewModel kickback = QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel").First(a => a.Name == "Kickback");
		Assert.Equal(0, kickback.Value);
		for (int i = 1; i <= kickback.MaxValue; i++) {
			Assert.False(play.Dispatched("UnlockAchievement"));
			play.Dispatch(GameSignals.TRACK_ACHIEVEMENTS, "Name", "Kickback"); // as the bribe controller does
			Assert.Equal(i, kickback.Value);
		}
		play.Seconds(1);
		Assert.True(play.Dispatched("UnlockAchievement"));
		play.Dispatch(GameSignals.TRACK_ACHIEVEMENTS, "Name", "Kickback");
		Assert.Equal(kickback.MaxValue, kickback.Value);
		// without Steam (SteamEnabled false) the player's own database keeps it: the next start reads it back
		for (int i = 0; i < 600 && Common.ThreadedCommandQueue.Instance.QueueCount > 0; i++) System.Threading.Thread.Sleep(10);
		AchievementCenterViewModel next = World.Make<AchievementCenterViewModel>();
		World.Ctl<AchievementCenterController>().PrepareAchievements(next, Path.Combine(Application.persistentDataPath, "PoliticalAnimalsAchievements.velnotra"));
		Assert.Equal(kickback.MaxValue, next.Achievements.First(a => a.Name == "Kickback").Value);
	}

	[Fact]
	public void H1_ExplorerCountsEachIslandPlayedOnOnce() {
		Play play = Play.Title();
		AchievementViewModel explorer = QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel").First(a => a.Name == "Explorer");
		foreach (string island in new[] { "Explorer_North", "Explorer_East" }) { // as the election's achievements handler does after a game there
			play.Dispatch(GameSignals.TRACK_ACHIEVEMENTS, "Name", island);
			play.Dispatch(GameSignals.TRACK_MAP_ACHIEVEMENTS);
		}
		Assert.Equal(2, explorer.Value);
	}
}

public class DeveloperJobs {
	[Fact]
	public void J6_TheSqliteSmokeTestsInsertRowsAndReadThemBack() {
		string log = Play.Log(() => {
			Play.Built("--add", "SqliteTest", "--add", "VelnotraTest", "--add", "ThreadedSqliteTest");
			for (int i = 0; i < 600 && Common.ThreadedCommandQueue.Instance.QueueCount > 0; i++) System.Threading.Thread.Sleep(100);
			HostLoop.Frame(); // the labels of the last two (OnGUI)
		});
		string[] lines = log.Split('\n');
		string inserted = lines.First(l => l.StartsWith("Executed SQL")).Split('\'')[1];
		Assert.Contains(", " + inserted + "]", log);
		string shown = lines.First(l => l.StartsWith("[GUI] Executed SQL")).Split('\'')[1];
		Assert.Contains("[GUI] Queried [", log);
		Assert.Contains(", " + shown + "]", log);
		Assert.Equal(11, lines.Count(l => l.StartsWith("[GUI] Executed SQL")));
	}

	[Fact]
	public void J7_LoggerTestLogsItsLine() {
		string log = Play.Log(() => Play.Built("--add", "LoggerTest"));
		Assert.Contains("Test Log", log);
	}
}

public class PersistenceJobs {
	// A one-player quick game at the human's first turn, on South Island (what quick play draws after this seed).
	static Play SouthIslandTurn() {
		Play play = Play.Title();
		UnityEngine.Random.InitState(1);
		play.Send("RequestQuickPlay");
		play.Until("StartAiControl", 60);
		Assert.Equal("SouthIsland", play.ModelCenter.DistrictsManager.SelectedDistrictSet);
		return play;
	}

	// The save panel: the name typed, then Save.
	static void Save(Play play, string name) {
		play.Send("OpenSavePanel");
		play.Send("SavePanelView.inputField=" + name);
		play.Send("SavePanelView.DoSave");
	}

	// Back to the title screen, the load panel opened and the save's name typed.
	static void PickOnTitleScreen(Play play, string name) {
		play.Send("OpenGameMenu");
		play.Send("GameMenuHandler.OpenMainMenu");
		play.Until("OpenTitleScreen", 10);
		play.Send("OpenLoadPanel");
		play.Send("LoadPanelView.inputField=" + name);
	}

	// Each candidate's platform, traits (and captured districts' bonuses) and staff with where they are.
	static string Candidates(Play play) {
		return string.Join(" | ", play.Candidates.Candidates.Select(c => c.Name + ": " + string.Join(", ", c.Issues.Select(i => i.Name + " " + i.Value))
			+ "; " + string.Join(", ", c.Bonuses.Select(b => b.Id)) + "; " + string.Join(", ", c.StaffList.Select(s => s.Name + " " + s.Type + " in " + s.CurrentDistrict))));
	}

	[Fact]
	public void F1_SaveWritesTheCampaignToANamedSlot() {
		Play play = SouthIslandTurn();
		Save(play, "First");
		Assert.True(PersistenceManagerController.HasFile("First"));
		Assert.Equal("First", PersistenceManagerController.GetName(0));
		string saved = File.ReadAllText(Directory.GetFiles(Application.persistentDataPath, "First.*", SearchOption.AllDirectories).Single());
		Assert.All(play.Human.StaffList, s => Assert.Contains(s.Identifier, saved));
	}

	[Fact]
	public void F2_LoadFromTheTitleScreenRestoresTheSavedCampaignAndItGoesOn() {
		Play play = SouthIslandTurn();
		DistrictViewModel d = play.ModelCenter.DistrictsManager.CurrentMapDistricts.First(x => x.Identifier != play.Human.StartingDistrict && x.Identifier != play.Ai.StartingDistrict);
		d.FindReputation(play.Human.Identifier).Value = 111;
		play.Campaign.DayCount -= 2; // day 3
		Save(play, "Campaign");
		string human = play.Human.Identifier, candidates = Candidates(play);
		int money = play.Human.Money, days = play.Campaign.DayCount;
		PickOnTitleScreen(play, "Campaign");
		play.Send("LoadPanelView.DoLoad");
		play.Until("GameSetupFinished", 30);
		Assert.Equal(human, play.Human.Identifier);
		Assert.Equal(money, play.Human.Money);
		Assert.Equal("SouthIsland", play.ModelCenter.DistrictsManager.SelectedDistrictSet);
		Assert.Equal(candidates, Candidates(play)); // the setup's default staff and platform replaced by the saved ones
		Assert.Equal(111, play.District(d.Identifier).FindReputation(human).Value);
		play.Until("StartAiControl", 60);
		play.EndTurn();
		play.Until("DayEnded", 300);
		Assert.Equal(days - 1, play.Campaign.DayCount);
		Assert.Equal("", play.Errors.ToString());
	}

	[Fact]
	public void F3_DeleteRemovesTheSaveAndItsRow() {
		Play play = SouthIslandTurn();
		Save(play, "Old");
		PickOnTitleScreen(play, "Old");
		play.Send("LoadPanelView.DoDelete");
		Assert.True(play.Dispatched("ShowModalMessage"));
		play.Send("DeleteLoad"); // the modal's first choice
		Assert.False(PersistenceManagerController.HasFile("Old"));
		LoadPanelView panel = play.Scene.Get<LoadPanelView>();
		Assert.Empty(Play.Field<System.Collections.IList>(panel, "items"));
		Assert.Equal("", Play.Field<InputField>(panel, "inputField").text);
	}
}

public class TurnJobs {
	// Seed 5 plays a quick game on West Island whose AI, on its first turn, once spent money its plan no longer had.
	[Fact]
	public void C4_TheAiSelectsStaffAndActsInItsTurnOnAPlanMadeAfterItsLastSpendingAndNeverOverspends() {
		Play play = Play.Title();
		UnityEngine.Random.InitState(5);
		play.Send("RequestQuickPlay");
		play.Until("StartAiControl", 90);
		int reputation = play.ModelCenter.DistrictsManager.CurrentMapDistricts.Sum(d => d.FindReputation(play.Ai.Identifier).Value);
		int money = play.Ai.Money;
		play.EndTurn();
		play.Until("HideHud", 30);
		play.Seconds(2);
		Assert.False(Host.Program.Type(play.Scene, "OpenGameMenu")); // the HUD slid away in the AI's turn
		play.Until("DayEnded", 300);
		Assert.Contains("SelectStaff", play.Signals);
		Assert.Contains(play.Signals, s => s.StartsWith("Execute") && s != "ExecuteFinalSetup");
		Assert.True(money != play.Ai.Money || reputation != play.ModelCenter.DistrictsManager.CurrentMapDistricts.Sum(d => d.FindReputation(play.Ai.Identifier).Value));
		Assert.DoesNotContain("Withdraw", play.Errors.ToString());
		Assert.True(play.Ai.Money >= 0);
	}

	[Fact]
	public void C2_TheTurnTakesOnlyTheWidgetsShownThatNoPanelCovers() {
		Play play = Play.HumanTurn();
		string name = play.Human.Name;
		int day = play.Campaign.DayCount;
		play.Send("OpenGameMenu");
		Assert.False(Host.Program.Type(play.Scene, "OpenSavePanel")); // the menu covers the HUD
		play.Send("CloseGameMenu");
		// the title's, the setup steps', closed panels' and the end's buttons, no confirmation asked, no such district
		foreach (string hidden in new[] { "EnableTutorialMode", "CandidateSelectionSetupView.nameField=Hacker", "DifficultySettingsView.DoPlay",
				"ReplaceStaffView.DoReplace", "SavePanelView.DoSave", "GameMenuHandler.OpenMainMenu", "MoralCompassView.OpenMainMenu", "DeleteLoad",
				"DistrictSelectedInWorld DistrictId=Nowhere" }) {
			Assert.False(Host.Program.Type(play.Scene, hidden));
		}
		play.Seconds(2);
		Assert.Equal(name, play.Human.Name);
		Assert.Equal(day, play.Campaign.DayCount);
		Assert.DoesNotContain("EnableTutorialMode", play.Signals);
		Assert.DoesNotContain("RequestSceneTransition", play.Signals.Skip(play.Signals.LastIndexOf("StartAiControl")));
	}

	[Fact]
	public void C7_C8_AtTheWeeksEndReputationDecaysAndTheWeekendReportTalliesTheVotes() {
		Play play = Play.HumanTurn();
		play.Campaign.DayCount = play.Campaign.TotalDays - 6; // day 7
		play.EndTurn();
		play.Until("OpenWeekendReport", 300);
		Assert.Contains("ReputationDecayApplied", play.Signals);
		Assert.NotEmpty(play.Scene.Get<ReputationDecayManagerView>().ReputationDecayManager.DecayItems);
		Assert.All(play.ModelCenter.DistrictsManager.CurrentMapDistricts, d => Assert.All(d.Visits, v => Assert.Equal(0, v.Count)));
		VoteTallyViewModel tally = play.Scene.Get<WeekendReportView>().WeekendReport.TallyList.Last(); // this week's
		IEnumerable<DistrictViewModel> island = play.ModelCenter.DistrictsManager.CurrentMapDistricts;
		Assert.Equal(island.Sum(d => d.FindReputation(play.Human.Identifier).Value), tally.Candidate1);
		Assert.Equal(island.Sum(d => d.Population), tally.Candidate1 + tally.Candidate2 + tally.Undecided);
		SetupWizardJobs.NoTermIds(); // the strategy tips' texts, not their terms' ids
		Text[] tips = { Play.Field<Text>(play.Scene.Get<DistrictStrategyView>(), "strategyLabel"), Play.Field<Text>(play.Scene.Get<StaffStrategyView>(), "strategyText") };
		Assert.All(tips, tip => Assert.True(play.Scene.Shown(tip) && tip.text.Length > 0)); // in the report
		play.Send("CloseWeekendReport");
		play.Until("DayEnded", 30);
		Assert.All(tips, tip => Assert.False(play.Scene.Shown(tip))); // gone with it
	}

	// The last day played to the end of the election count (the Continue button pressed).
	static Play Counted(out ElectionView election) {
		Play play = Play.HumanTurn();
		play.Campaign.DayCount = 1; // the last day
		play.EndTurn();
		play.Until("OpenElectionPanel", 300);
		election = play.Scene.Get<ElectionView>();
		Button next = Play.Field<Button>(election, "continueButton");
		Assert.True(HostLoop.RunUntil(() => next.gameObject.activeSelf, 30 * 300)); // the districts counted
		// the last district's bars gone with their display, the newspaper still off the screen (as it was set up)
		Assert.False(play.Scene.Shown((Text)Host.MainScene.Member(election, "countingDisplay.reputationDisplay.candidateDisplay1.valueLabel")));
		Assert.False(play.Scene.Shown(Play.Field<Text>(play.Scene.Get<ElectionNewsView>(), "articleTitle")));
		play.Send("OpenElectionNews"); // Continue
		play.Until("ElectionCountDone", 30);
		return play;
	}

	static int Votes(string key) { return (int)GameSignals.ELECTION_COUNT_DONE.GetParameter(key); }

	[Fact]
	public void E2_E3_OnElectionDayTheVotesAreCountedToAWinnerAndTheNewspaperTellsTheHumanWhetherTheyWon() {
		ElectionView election;
		Play play = Counted(out election);
		int votes1 = Votes("Candidate1Votes"), votes2 = Votes("Candidate2Votes");
		Assert.Equal(play.ModelCenter.DistrictsManager.CurrentMapDistricts.Sum(d => d.Population), Votes("TotalVoters"));
		Assert.True(votes1 + votes2 > 0 && votes1 + votes2 <= Votes("TotalVoters"));
		string winner = votes1 > votes2 ? play.Human.Name : votes2 > votes1 ? play.Ai.Name : null;
		Assert.Equal(winner == null ? LocalizationCenter.GetTranslation("ElectionTie") : string.Format(LocalizationCenter.GetTranslation("CandidateWins"), winner),
			Play.Field<Text>(election, "statusLabel").text);
		play.Seconds(2);
		Assert.Contains(votes1 > votes2 ? "ElectionWon" : "ElectionLose", play.Signals);
		Assert.True(play.Scene.Shown(Play.Field<Text>(play.Scene.Get<ElectionNewsView>(), "articleTitle"))); // the newspaper slid in
		SetupWizardJobs.NoTermIds(); // the newspaper's, the achievements'
		Text toast = (Text)Host.MainScene.Member(play.Scene.Get("AchievementsNotificationHandler"), "achievementNotification.titleLabel");
		play.Seconds(1);
		Assert.True(play.Scene.Shown(toast) && toast.text.Length > 0); // an election's achievement's notice came down
		play.Seconds(6);
		Assert.False(play.Scene.Shown(toast)); // and slid up off the screen
		play.Send("ElectionNewsView.OpenMainMenu"); // its main-menu button: the moral compass in a one-player game
		play.Until("OpenMoralCompass", 10);
	}

	// The start program, the last turn ended as typed, waits as the count opens (its fast forward typed then), then plays
	// on through the count to its Continue button, though a step of the count may go longer than its 5 s of "nothing moves"
	// without a signal: here a district with no staff (none acting as it is counted), all the human's, its voters kept home
	// by a power interruption (the bars count down). Its status line shows the day as the HUD does, and no campaign back at
	// the title.
	[Fact]
	public void E2_TheStartProgramPlaysTheLastTurnsEndOnToTheCountsContinueButton() {
		Common.Signal.Signal.SignalListener seed = null, lastDay = null;
		int days = 0;
		seed = p => { // the same game each run
			GameSignals.OPEN_TITLE_SCREEN.RemoveListener(seed);
			UnityEngine.Random.InitState(Play.Seed);
		};
		lastDay = p => { // at the human's first turn
			GameSignals.START_AI_CONTROL.RemoveListener(lastDay);
			CandidatesManagerViewModel candidates = Object.FindObjectOfType<CandidatesManagerView>().CandidatesManager;
			candidates.CampaignManager.DayCount = 1;
			days = candidates.CampaignManager.TotalDays;
			candidates.Candidate2.CommandPoints = 0; // the AI moves no staff
			DistrictViewModel d = candidates.ParentModelCenter.DistrictsManager.CurrentMapDistricts.OrderBy(x => x.Population)
				.Last(x => candidates.Candidates.All(c => c.StaffList.All(s => s.CurrentDistrict != x.Identifier)));
			d.FindReputation(candidates.Candidate1.Identifier).Value = d.Population;
			d.FindReputation(candidates.Candidate2.Identifier).Value = 0;
			d.AddElectionDayAction(new PowerInterruptionAction(d, d.Population, 0));
		};
		GameSignals.OPEN_TITLE_SCREEN.AddListener(seed);
		GameSignals.START_AI_CONTROL.AddListener(lastDay);
		string log = Typed("RequestQuickPlay\nEndTurnRequested\nSpeedUpElectionTime\nOpenElectionNews\nElectionNewsView.OpenMainMenu\nMoralCompassView.OpenMainMenu\n");
		log = log.Substring(log.IndexOf("> EndTurnRequested"));
		// what the line ran to; the day as the HUD shows it: the last, none left (the campaign's DayNumber is one past it)
		Assert.StartsWith("(waiting: OpenElectionPanel; " + LocalizationCenter.GetTranslation("Day") + " " + days + " ("
			+ LocalizationCenter.GetTranslation("DaysLeft") + ": 0), ", log.Substring(log.IndexOf("(waiting:")));
		// the count's fast forward typed while the count goes on (the world's time sped up), then on to its Continue button
		Assert.Contains("> SpeedUpElectionTime" + System.Environment.NewLine + "(waiting: ElectionView ShowContinue; ", log);
		Assert.Contains("> MoralCompassView.OpenMainMenu" + System.Environment.NewLine + "(waiting: OpenTitleScreen)" + System.Environment.NewLine, log); // no campaign at the title
	}

	// What the start program prints for the lines typed, with no event of the day to answer before a turn ends. An earlier
	// test's scene is gone first, with the listeners its objects left, as a new program has none.
	static string Typed(string lines) {
		UnityEngine.HostLoop.Reset();
		World.ForgetDestroyedListeners();
		TextReader input = System.Console.In;
		System.Console.SetIn(new StringReader(lines));
		using (new Variables("EventsEnabled", "false"))
		try {
			return Play.Log(() => Host.Program.Main(new string[0]));
		} finally {
			System.Console.SetIn(input);
			foreach (KeyValuePair<Common.Signal.Signal, List<Common.Signal.Signal.SignalListener>> heard in World.Listeners()) {
				heard.Value.RemoveAll(l => l.Method.DeclaringType.FullName.StartsWith("Host.Program")); // the program's own
			}
		}
	}

	// At the salary panel a mistaken line (an unknown key) is one line, nothing done, and the program still waits for the
	// panel, till it is paid.
	[Fact]
	public void B22_AMistakeTypedAtTheSalaryPanelLeavesTheProgramWaitingForIt() {
		string log = Typed("RequestQuickPlay\nEndTurnRequested\nKeys Foo\nPayStaffSalaryView.ProceedPayment\nQuit\n");
		string nl = System.Environment.NewLine;
		Assert.Contains(nl + "(waiting: OpenStaffSalaryPanel; ", log.Substring(log.IndexOf("> EndTurnRequested")));
		Assert.Contains("> Keys Foo" + nl + "Keys: no key named Foo (Unity's KeyCode names, e.g. LeftShift+M); nothing done." + nl + "(waiting: OpenStaffSalaryPanel; ", log);
		Assert.Contains("> PayStaffSalaryView.ProceedPayment" + nl + "(waiting: the player's turn; ", log);
	}
}

public class ActionJobs {
	// The human's turn with a staff member picked on the HUD and that action's panel opened by its toggle.
	static Play Panel(string request, out StaffViewModel staff, out DistrictViewModel district) {
		Play play = Play.HumanTurn();
		staff = play.Human.StaffList.First(s => s.Type != StaffType.Candidate);
		district = play.District(staff.CurrentDistrict);
		play.Send("SelectStaff StaffViewModel=" + staff.Identifier);
		play.Send(request);
		return play;
	}

	[Fact]
	public void B1_PickingAStaffOnTheHudSelectsItAndOpensItsActions() {
		Play play = Play.HumanTurn();
		play.Send("SelectStaff StaffViewModel=0");
		play.Send("RequestRaiseFunds");
		StaffViewModel staff = play.Human.StaffList.Last();
		play.Send("SelectStaff StaffViewModel=" + staff.Identifier); // the HUD portrait
		Assert.Same(staff, play.Scene.Get<StaffSelectionManagerView>().StaffSelectionManager.SelectedStaff);
		Assert.Contains("OpenActionsPanel", play.Signals.Skip(play.Signals.LastIndexOf("SelectStaff")));
		Assert.True(play.Dispatched("CloseRaiseFundsActionPanel")); // the portrait switched the last staff's action off
	}

	[Fact]
	public void B9_RaiseFundsMovesTheDistrictsFundsToTheCandidate() {
		StaffViewModel staff;
		DistrictViewModel d;
		Play play = Panel("RequestRaiseFunds", out staff, out d);
		int money = play.Human.Money, available = d.FindFunds(play.Human.Identifier).Available;
		play.Send("RaiseFundsView.ExecuteDoRaiseFunds");
		int raised = play.Human.Money - money;
		Assert.True(raised > 0);
		Assert.Equal(available - raised, d.FindFunds(play.Human.Identifier).Available);
		Assert.False(Host.Program.Type(play.Scene, "RaiseFundsView.ExecuteDoRaiseFunds")); // its toggle off, the panel closed: raised once
	}
}

public class EventJobs {
	[Fact]
	public void D1_TheDaysEventOpensForTheHumanAndAChoiceAppliesItsEffects() {
		Play play = Play.HumanTurn();
		EventsSystemViewModel events = play.Scene.Get<EventWindow>().EventsSystem;
		Assert.Contains("OpenRandomEvent", play.Signals); // day 1 has an event
		Assert.NotNull(events.CurrentEvent);
		Assert.Same(play.Human, events.CurrentCandidate);
		Assert.False(Host.Program.Type(play.Scene, "EndTurnRequested")); // greyed out till the event is answered
		play.Send("OpenEventWindow"); // the event button on the map
		EventChoiceViewModel choice = events.CurrentEvent.Choices.First(c => c.Selectable);
		play.Send("PickEventChoice ChoiceId=" + choice.ChoiceId); // a choice's button
		play.Until("EventDone", 30);
		Assert.Contains(play.Signals.Skip(play.Signals.LastIndexOf("PickEventChoice")), s => s.StartsWith("Event") && s.EndsWith("Changed"));
		int money = play.Human.Money;
		Assert.False(Host.Program.Type(play.Scene, "OpenEventWindow")); // answered: its button gone, and the window's
		Assert.False(Host.Program.Type(play.Scene, "PickEventChoice ChoiceId=" + choice.ChoiceId));
		Assert.Equal(money, play.Human.Money);
	}
}
