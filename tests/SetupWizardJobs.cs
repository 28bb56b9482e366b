// The new-game setup wizard's jobs (A3-A9), through the whole scene: the title screen's buttons, each step's buttons
// and fields as the player uses them, and what the campaign is set up with.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Query;
using Game;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact opens the one-player or two-player wizard from the title screen and drives it with
/// named button sends, then checks the candidate and the models after each step.
/// </summary>
public class SetupWizardJobs {
	// The one-player wizard opened from the title screen, at its first step (candidate selection).
	static Play Wizard() {
		Play play = Play.Title();
		play.Send("StartNewOnePlayerGame");
		// The wizard waits for the candidate-generation tutorial signal and closes that tutorial,
		// so the step's own buttons can be reached.
		play.Until("Tutorial.CandidateGeneration", 10);
		play.CloseTutorial();
		return play;
	}

	// The Next buttons of these steps, in turn (each step's panel set up on the next frame; the platform's points spread
	// at random first if the player left some: its Next is greyed out until then; the next step's tutorial closed, shown
	// as it opens).
	static void Next(Play play, params string[] views) {
		foreach (string view in views) {
			// The Next button is read through reflection from the view's private field.
			if (view == "PlatformSelectionView" && !Play.Field<Button>(play.Scene.Get<PlatformSelectionView>(), "nextButton").interactable) play.Send("PlatformSelectionView.DoRandom");
			play.Send(view + ".DoNext");
			play.Seconds(0.1f);
			// A tutorial panel is closed only if one is active, because not every step opens one.
			if (Host.MainScene.Active("TutorialPanelBehaviour") != null) play.CloseTutorial();
		}
	}

	// No label shown reads as a term's id ("TraitDescriptions/Charismatic", "Difficulty/Moderate"): the terms have a text
	// for every key the step looks up (a count "1/10" is no id).
	internal static void NoTermIds() {
		// With Multiline set, ^ matches at the start of every line in a label. A line fails if it
		// starts with a letter, goes on with word characters and then has a slash followed by a
		// word character.
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<Text>(), t => Regex.IsMatch(t.text, @"^[A-Za-z]\w*/\w", RegexOptions.Multiline));
	}

	/// <summary>
	/// The issue values are returned in the candidate's issue order, so the arrays compare index by
	/// index.
	/// </summary>
	static int[] Values(CandidateViewModel candidate) { return candidate.Issues.Select(i => i.Value).ToArray(); }

	[Fact]
	public void A3_CandidateSelectionSetsTheCharacterItsNameTraitsAndUniqueAction() {
		Play play = Wizard();
		CandidateViewModel candidate = play.Candidates.CandidateForSetup;
		Assert.Same(play.Human, candidate);
		string first = candidate.CharacterId;
		// Selecting the next candidate changes which character is bound to the setup candidate.
		play.Send("CandidateSelectionSetupView.SelectNextCandidate");
		CharacterStaticData character = QuerySystem.Query<CharacterStaticData[]>("GetAllCharacterStaticData").Single(c => c.Id == candidate.CharacterId);
		Assert.NotEqual(first, character.Id);
		Assert.Equal(character.Name, candidate.Name); // the name field shows the character's name
		NoTermIds();
		// A send of the form name=value types the value into the named input field.
		play.Send("CandidateSelectionSetupView.nameField=Mayor Moose"); // the player types a name
		Assert.False(Host.Program.Type(play.Scene, "CandidateSelectionSetupView.NameValue=Moose")); // only into the field
		Assert.Equal("Mayor Moose", candidate.Name);
		Next(play, "CandidateSelectionSetupView");
		// The traits are the character's starting trait followed by its starting flaw, and each of
		// them adds one bonus.
		Assert.Equal(new[] { character.StartingTraitId, character.StartingFlawId }, candidate.Traits.ToArray());
		Assert.Equal(2, candidate.Bonuses.Count);
		Assert.Equal(character.StartingAction, candidate.UniqueAction);
		Assert.Contains("OpenMapSelectionSetup", play.Signals);
	}

	[Fact]
	public void A3_TheTraitFlawAndActionArrowsChangeWhatDoNextTakes() {
		Play play = Wizard();
		CandidateSelectionSetupView view = play.Scene.Get<CandidateSelectionSetupView>();
		// The selectors are read from private fields: index 0 is the trait and index 1 is the
		// flaw.
		BonusSetSelector[] bonuses = Play.Field<BonusSetSelector[]>(view, "bonusSelectors");
		CandidateActionSelector action = Play.Field<CandidateActionSelector>(view, "actionSelector");
		string trait = bonuses[0].SelectedBonusEntry.Id, flaw = bonuses[1].SelectedBonusEntry.Id, unique = action.SelectedEntry.Id;
		play.Send("BonusSetSelector[0].SelectNextEntry"); // the trait's arrow
		play.Send("BonusSetSelector[1].SelectPreviousEntry"); // the flaw's
		play.Send("CandidateActionSelector.SelectNextEntry");
		Assert.NotEqual(trait, bonuses[0].SelectedBonusEntry.Id);
		Assert.NotEqual(flaw, bonuses[1].SelectedBonusEntry.Id);
		Assert.NotEqual(unique, action.SelectedEntry.Id);
		// the step shows its choices
		Reads(play, bonuses.Select(b => Play.Field<Text>(b, "entryNameLabel")).Concat(new[] { Play.Field<Text>(action, "descriptionLabel"), Play.Field<InputField>(view, "nameField").textComponent }));
		Next(play, "CandidateSelectionSetupView");
		// DoNext takes the trait and the flaw as currently selected, in selector order.
		Assert.Equal(bonuses.Select(b => b.SelectedBonusEntry.Id), play.Human.Traits);
		Assert.Equal(action.SelectedEntry.Id, play.Human.UniqueAction);
	}

	// Look at each step reads the step's own labels (its selectors'), and the candidate's card beside the steps till the game.
	[Fact]
	public void A3_A7_LookReadsEachStepAndTheCandidatesCardBesideIt() {
		Play play = Wizard();
		Next(play, "CandidateSelectionSetupView", "MapSelectionView");
		PlatformSelectionView platform = play.Scene.Get<PlatformSelectionView>();
		Reads(play, Play.Field<Text[]>(platform, "issueValueLabels").Concat(Play.Field<ConcernSelector[]>(platform, "concernSelectors").Select(c => Play.Field<Text>(c, "concernLabel"))));
		// The card shows the candidate's name in upper case, on its own line with four spaces of
		// indent.
		Assert.Contains("\n    " + play.Human.Name.ToUpper() + "\n", Play.Log(Host.Program.Look)); // the card
		Next(play, "PlatformSelectionView");
		Reads(play, Play.Field<StaffTypeSelector[]>(play.Scene.Get<StaffSelectionView>(), "staffSelectors")
			.SelectMany(s => new[] { Play.Field<InputField>(s, "nameField").textComponent, Play.Field<Text>(s, "typeLabel"), Play.Field<Text>(s, "costLabel") }));
		Next(play, "StaffSelectionView");
		Reads(play, new[] { Play.Field<Text>(play.Scene.Get<StartingFundsSelectionView>(), "fundsLabel"), Play.Field<Text>(play.Scene.Get<CampaignLengthSelectionView>(), "campaignLengthLabel") });
		play.Send("DifficultySettingsView.DoPlay");
		play.Until("GameSetupFinished", 30);
		// Once setup is finished, the splash handler no longer appears in Look's output.
		Assert.DoesNotContain("CandidateSetupSplashHandler", Play.Log(Host.Program.Look)); // gone with the setup
	}

	static void Reads(Play play, System.Collections.Generic.IEnumerable<Text> labels) {
		string look = Play.Log(Host.Program.Look);
		// Each label must appear as its own line in the Look log, indented four spaces, with any
		// line breaks in it shown as " / ".
		Assert.All(labels, label => Assert.Contains("\n    " + label.text.Replace("\n", " / ") + "\n", look));
	}

	[Fact]
	public void A4_MapSelectionSetsTheIslandAndTheHqDistrict() {
		Play play = Wizard();
		// Errors from setting up the map selectors would already be in the log at this point.
		Assert.DoesNotContain("DistrictMapSelectorManager", play.Errors.ToString()); // the maps' selectors set up
		Next(play, "CandidateSelectionSetupView");
		DistrictsManagerViewModel districts = play.ModelCenter.DistrictsManager;
		// The island ids are queried by index 0 to 7, in the order that DoNextMap steps through
		// them.
		string[] islands = Enumerable.Range(0, 8).Select(i => World.Query<DistrictSetData>("GetDistrictSetDataAtIndex", "Index", i).Id).ToArray();
		int island = Array.IndexOf(islands, districts.SelectedDistrictSet);
		play.Send("MapSelectionView.DoNextMap");
		// Next map moves to the following island and wraps from the last back to the first.
		Assert.Equal(islands[(island + 1) % islands.Length], districts.SelectedDistrictSet);
		// Exactly one map selector is active, and it shows the selected island.
		DistrictMapSelectorManager shown = Play.Field<DistrictMapSelectorManager[]>(play.Scene.Get<MapSelectionView>(), "mapSelectors").Single(m => m.gameObject.activeSelf);
		Assert.Equal(districts.SelectedDistrictSet, shown.DistrictSetId);
		DistrictSetData set = World.Query<DistrictSetData>("GetDistrictSetDataById", "Id", districts.SelectedDistrictSet);
		int hq = set.ResolveIndex(play.Human.StartingDistrict);
		play.Send("MapSelectionView.DoNextDistrict");
		// Next district moves the HQ to the following district of the set, and wraps around.
		Assert.Equal(set.GetAt((hq + 1) % set.Count).Id, play.Human.StartingDistrict);
		string island2 = districts.SelectedDistrictSet, hq2 = play.Human.StartingDistrict;
		Next(play, "MapSelectionView");
		Assert.Equal(island2, districts.SelectedDistrictSet);
		// DoNext keeps the island and the HQ as they were chosen.
		Assert.Equal(hq2, play.Human.StartingDistrict);
		Assert.Contains("OpenPlatformSelectionSetup", play.Signals);
	}

	[Fact]
	public void A5_PlatformPointsAndConcernsGoToTheCandidatesIssues() {
		Play play = Wizard();
		Next(play, "CandidateSelectionSetupView", "MapSelectionView");
		PlatformSelectionView view = play.Scene.Get<PlatformSelectionView>();
		CandidateViewModel candidate = play.Human;
		int points = GameVariablesQuery.GetInt("CandidatePlatformIssuePoints");
		// Each issue starts with one point, and the remaining points are left to the player.
		Assert.Equal(new[] { 1, 1 }, Values(candidate)); // a point each, the rest to allocate
		Button next = Play.Field<Button>(view, "nextButton");
		Assert.False(next.interactable);
		Assert.False(Host.Program.Type(play.Scene, "PlatformSelectionView.DoNext"));
		// The first issue's button is pressed points - 2 times, so the first issue reaches points
		// - 1 and the sum equals the total points.
		for (int i = 2; i < points; i++) play.Send("PlatformSelectionView.IncrementPlatform(0)"); // the first issue's + button
		Assert.Equal(new[] { points - 1, 1 }, Values(candidate));
		Assert.True(next.interactable);
		ConcernSelector concern = Play.Field<ConcernSelector[]>(view, "concernSelectors")[1];
		play.Send("ConcernSelector[1].SelectNext"); // the second concern's arrow
		Assert.Equal(concern.SelectedConcern.Id, candidate.Issues[1].Name);
		Assert.NotEqual(candidate.Issues[0].Name, candidate.Issues[1].Name);
		Next(play, "PlatformSelectionView");
		Assert.Equal(new[] { points - 1, 1 }, Values(candidate));
		Assert.Contains("OpenStaffSelectionSetup", play.Signals);
	}

	[Fact]
	public void A5_RandomPlatformSpendsAllThePointsOnTwoDifferentConcerns() {
		Play play = Wizard();
		Next(play, "CandidateSelectionSetupView", "MapSelectionView");
		int points = GameVariablesQuery.GetInt("CandidatePlatformIssuePoints");
		// The allocation is random, so it is repeated 50 times to make a rare bad draw likely to
		// show up.
		for (int i = 0; i < 50; i++) {
			play.Send("PlatformSelectionView.DoRandom");
			Assert.Equal(points, Values(play.Human).Sum());
			Assert.NotEqual(play.Human.Issues[0].Name, play.Human.Issues[1].Name);
		}
	}

	[Fact]
	public void A6_StaffSelectionSetsTheStaffTypesAndNames() {
		Play play = Wizard();
		Next(play, "CandidateSelectionSetupView", "MapSelectionView", "PlatformSelectionView");
		StaffSelectionView view = play.Scene.Get<StaffSelectionView>();
		StaffTypeSelector slot = Play.Field<StaffTypeSelector[]>(view, "staffSelectors")[0];
		StaffType before = slot.SelectedStaffData.Type;
		play.Send("StaffTypeSelector[0].SelectNextStaff"); // the first slot's arrow
		StaffStaticData data = slot.SelectedStaffData;
		Assert.NotEqual(before, data.Type);
		NoTermIds();
		play.Send("StaffTypeSelector[0].nameField=Rex"); // the player types a name
		// Emptying the second slot's name is expected to leave that staff member with a name that
		// is not empty.
		play.Send("StaffTypeSelector[1].nameField="); // and empties the next one's: its name comes back
		Next(play, "StaffSelectionView");
		Assert.NotEqual("", play.Human.StaffList[2].Name);
		// StaffList[1] is the staff member from the first selector, and slot i fills StaffList[i +
		// 1].
		StaffViewModel staff = play.Human.StaffList[1];
		Assert.Equal(data.Type, staff.Type);
		Assert.Equal("Rex", staff.Name);
		Assert.Equal(data.Salary, staff.Salary);
		// The staff member takes the type's salary and its first avatar.
		Assert.Equal(data.GetAvatarAt(0), staff.Avatar);
		Assert.Contains("OpenDifficultySetup", play.Signals);
	}

	[Fact]
	public void A7_DifficultyOpponentStartingFundsAndCampaignLengthShapeTheCampaign() {
		Play play = Wizard();
		Next(play, "CandidateSelectionSetupView", "MapSelectionView", "PlatformSelectionView", "StaffSelectionView");
		Assert.Equal("Moderate", play.ModelCenter.Difficulty);
		play.Send("DifficultySettingsView.SelectNextDifficulty");
		play.Send("DifficultySettingsView.SelectNextOpponentType");
		play.Send("StartingFundsSelectionView.SelectNext");
		play.Send("CampaignLengthSelectionView.SelectPrevious");
		Assert.Equal("Hard", play.ModelCenter.Difficulty);
		Assert.Equal("Aggressive", play.ModelCenter.OpponentType);
		NoTermIds();
		Assert.Equal(15000, play.Human.Money);
		// The next starting-funds entry gives 15000, and the previous campaign length gives 25
		// days.
		Assert.Equal(25, play.Campaign.TotalDays);
		play.Send("DifficultySettingsView.DoPlay");
		play.Until("GameSetupFinished", 30);
		// the Aggressive type's (as the scene's opponent types give it) and Hard's starting funds, whoever the opponent is
		Assert.Equal("Investigate", play.Ai.UniqueAction);
		Assert.Equal(new[] { StaffType.Agent, StaffType.Thug, StaffType.Lawyer }, play.Ai.StaffList.Where(s => s.Type != StaffType.Candidate).Select(s => s.Type).ToArray());
		Assert.Equal(4, play.Ai.ScandalThreshold);
		// Both candidates start with 15000 plus their starting-funds bonuses.
		Assert.Equal(15000 + CandidateBonusController.GetTotalBonusAmount(play.Ai.Bonuses, CandidateBonusType.STARTING_FUNDS_MODIFIER), play.Ai.Money);
		Assert.Equal(15000 + CandidateBonusController.GetTotalBonusAmount(play.Human.Bonuses, CandidateBonusType.STARTING_FUNDS_MODIFIER), play.Human.Money);
		Assert.Equal(25, play.Campaign.DayCount);
	}

	[Fact]
	public void A8_PlayBuildsTheCampaignWorldOnTheChosenIslandFromTheHq() {
		Play play = Wizard();
		// The length of the error log is recorded now, so the check at the end sees only errors
		// raised during setup.
		int booted = play.Errors.ToString().Length;
		Next(play, "CandidateSelectionSetupView");
		string island = play.ModelCenter.DistrictsManager.SelectedDistrictSet, hq = play.Human.StartingDistrict;
		Next(play, "MapSelectionView", "PlatformSelectionView", "StaffSelectionView");
		play.Send("DifficultySettingsView.DoPlay");
		play.Until("GameSetupFinished", 30);
		// A scene named after the island has been loaded.
		Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName(island).isLoaded);
		DistrictsManagerViewModel districts = play.ModelCenter.DistrictsManager;
		Assert.Equal(World.Query<DistrictSetData>("GetDistrictSetDataById", "Id", island).Count, districts.CurrentMapDistricts.Count);
		Assert.All(districts.CurrentMapDistricts, d => {
			Assert.Equal(island, d.DistrictSet);
			// Each district holds one reputation, one scandal and one fund entry for each of the
			// two candidates.
			Assert.Equal(2, d.ReputationCollection.Count);
			Assert.Equal(2, d.Scandals.Count);
			Assert.Equal(2, d.Funds.Count);
		});
		Assert.Equal(hq, play.Human.StartingDistrict);
		Assert.NotEqual(hq, play.Ai.StartingDistrict);
		foreach (CandidateViewModel c in new[] { play.Human, play.Ai }) {
			DistrictViewModel home = districts.FindDistrictInCurrentMap(c.StartingDistrict);
			// A candidate's home district starts fully held, and the candidate's staff start in
			// it.
			Assert.Equal(home.Population, home.FindReputation(c.Identifier).Value);
			Assert.All(c.StaffList, s => Assert.Equal(c.StartingDistrict, s.CurrentDistrict));
		}
		Assert.True(QuerySystem.Query<bool>("IsGameSetupFinished"));
		int splash = play.Signals.IndexOf("BeginCandidateSplash"), finished = play.Signals.IndexOf("GameSetupFinished");
		// The candidate splash begins before setup finishes, and the turn sequence restarts after
		// it.
		Assert.InRange(splash, 0, finished);
		Assert.Contains("RestartTurnSequence", play.Signals.Skip(finished));
		Assert.Equal("", play.Errors.ToString().Substring(booted)); // the setup ran without an error
	}

	[Fact]
	public void A9_TwoPlayerSetupRunsTheWizardForEachHumanOnTheIslandChosenFirst() {
		Play play = Play.Title();
		play.Send("StartNewTwoPlayerGame");
		play.Until("StartUiSetup", 10);
		play.CloseTutorial();
		Assert.Equal(SetupMode.TwoPlayer, play.ModelCenter.SetupMode);
		Assert.Equal(new[] { "Human", "Human" }, play.Candidates.Candidates.Select(c => c.PlayerType).ToArray());
		play.Send("HotseatMapSelectionSetupView.SelectNextMap");
		string island = play.ModelCenter.DistrictsManager.SelectedDistrictSet;
		// Index 2 is the second player's funds selector, so only that player's money moves, to
		// 15000.
		play.Send("StartingFundsSelectionView[2].SelectNext"); // the second player's funds
		Assert.Equal(new[] { 10000, 15000 }, play.Candidates.Candidates.Select(c => c.Money).ToArray());
		play.Send("HotseatMapSelectionSetupView.GoToNextSetup");
		play.Seconds(0.1f);
		// The candidate wizard runs for the first human first.
		Assert.Same(play.Human, play.Candidates.CandidateForSetup);
		Next(play, "CandidateSelectionSetupView", "MapSelectionView", "PlatformSelectionView", "StaffSelectionView");
		CandidateViewModel second = play.Candidates.Candidate2;
		Assert.Same(second, play.Candidates.CandidateForSetup);
		// The second player cannot take the first player's character.
		Assert.NotEqual(play.Human.CharacterId, second.CharacterId);
		Next(play, "CandidateSelectionSetupView");
		Assert.Equal(island, play.ModelCenter.DistrictsManager.SelectedDistrictSet);
		DistrictSetData set = World.Query<DistrictSetData>("GetDistrictSetDataById", "Id", island);
		foreach (string arrow in new[] { "MapSelectionView.DoNextDistrict", "MapSelectionView.DoPreviousDistrict" }) {
			// Each arrow is pressed once for every district in the set, in both directions, and no
			// press lands on the first player's HQ.
			for (int i = 0; i < set.Count; i++) { // the arrows step past the first player's HQ
				play.Send(arrow);
				Assert.NotEqual(play.Human.StartingDistrict, second.StartingDistrict);
			}
		}
		string hq = second.StartingDistrict;
		Assert.NotEqual(play.Human.StartingDistrict, hq);
		Next(play, "MapSelectionView", "PlatformSelectionView", "StaffSelectionView");
		play.Until("GameSetupFinished", 30);
		Assert.Equal(island, play.ModelCenter.DistrictsManager.SelectedDistrictSet);
		Assert.Equal(hq, second.StartingDistrict);
		Assert.Equal(SetupMode.TwoPlayer, play.ModelCenter.SetupMode);
		// The second player's staff portraits end in "2".
		Assert.All(second.StaffList.Where(s => s.Type != StaffType.Candidate), s => Assert.EndsWith("2", s.Avatar)); // the second player's portraits
	}
}
