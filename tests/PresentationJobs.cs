// The campaign's end (last day, moral compass), the tutorials, the achievements' toast and panel, sound, the menu's
// language, the generic panels and the console's Look: one test a job through the whole scene, as in JobTests.
using System;
using System.Linq;
using Common.Query;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndAndPresentationJobs {
	/// <summary>
	/// First throws when no achievement has that name, so a misspelt name fails the test rather
	/// than passing on a null.
	/// </summary>
	static AchievementViewModel Achievement(string name) {
		return QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel").First(a => a.Name == name);
	}

	/// <summary>
	/// The index of the first signal after the last occurrence of `after`, or -1 if there is none.
	/// If `after` never came, LastIndexOf gives -1 and the search starts at 0, so the whole list is
	/// searched.
	/// </summary>
	static int After(Play play, string signal, string after) { return play.Signals.IndexOf(signal, play.Signals.LastIndexOf(after) + 1); }

	[Fact]
	public void E1_AfterTheLastDayTheHudGoesAndTheElectionPanelOpens() {
		Play play = Play.HumanTurn();
		Assert.False(Host.Program.Type(play.Scene, "ElectionNewsView.OpenMainMenu")); // the newspaper's button: not before the election
		play.Campaign.DayCount = 1; // the last day
		play.EndTurn();
		play.Until("OpenElectionPanel", 300);
		Assert.True(play.Campaign.IsElectionDay);
		// The election day must be signalled before its panel opens.
		Assert.True(play.Signals.LastIndexOf("ElectionDay") < play.Signals.LastIndexOf("OpenElectionPanel"));
		Assert.All(Play.Field<GameObject[]>(play.Scene.Get<MainInfoHudView>(), "viewRoots"), root => Assert.False(root.activeSelf));
		Assert.False(Play.Field<GameObject>(play.Scene.Get("ActionsPanelHandler"), "view").activeSelf);
		// The signals sent before the Go, so that only the Go's own signals are checked below.
		int from = play.Signals.Count;
		play.Send("LastDaySettingsView.OnClickGo"); // the last-day panel's Go
		// The Go clears the dialogs first and only then opens the election panel; other signals in
		// between are ignored.
		Assert.Equal(new[] { "ClearAllDialog", "OpenElectionPanel" }, play.Signals.Skip(from).Where(s => s == "ClearAllDialog" || s == "OpenElectionPanel"));
		// The test only waits for the view's state, not for a set time, so a slower count still
		// passes within the bound.
		HostLoop.RunUntil(() => Play.Field<string>(play.Scene.Get("ElectionView"), "currentState") == "ShowContinue", 30 * 300); // the count done
		Assert.False(Host.Program.Type(play.Scene, "EndTurnRequested")); // the End Turn button went with the HUD
	}

	[Fact]
	public void E4_TheMoralCompassJudgesTheCampaignsCorruptionAndCountsIt() {
		Play play = Play.QuickGame();
		play.Human.CorruptionPoints = 15; // half the way to corrupt
		MoralCompassView compass = play.Scene.Get<MoralCompassView>();
		play.Dispatch(GameSignals.OPEN_MORAL_COMPASS); // as the newspaper's main-menu button does in a one-player game
		play.Until("TrackAchievements", 15);
		Assert.True(play.Dispatched("RouletteWheel"));
		Assert.Equal("MoralPragmatic", GameSignals.TRACK_ACHIEVEMENTS.GetParameter("Name"));
		Assert.Equal(1, Achievement("MoralPragmatic").Value);
		Assert.Equal("1", Play.Field<Text>(compass, "pragmaticCount").text);
		Assert.Equal("0", Play.Field<Text>(compass, "utopianCount").text);
		// The main-menu button only shows once the wheel has had its time.
		play.Seconds(2);
		Assert.True(Play.Field<GameObject>(compass, "mainMenuButton").activeSelf);
		play.Send("MoralCompassView.OpenMainMenu");
		play.Until("OpenTitleScreen", 10);
		Assert.True(play.Dispatched("CloseMoralCompass"));
	}

	static bool Loaded(string scene) { return UnityEngine.SceneManagement.SceneManager.GetSceneByName(scene).isLoaded; }

	// The open tutorial's page, as the player reads it.
	static string Page() { return Play.Field<Text>(Host.MainScene.Active("TutorialSetPanel"), "tutorialTextLabel").text; }

	[Fact]
	public void G1_ATutorialInANormalGameOpensOnceInItsSceneAndClosingItUnloadsIt() {
		Play play = Play.Title();
		play.Send("StartNewOnePlayerGame"); // the title's new-game button
		play.Until("Tutorial.CandidateGeneration", 10);
		Assert.False(play.Campaign.IsTutorialMode);
		TutorialManagerViewModel tutorials = play.Scene.Get<TutorialManagerView>().TutorialManager;
		Assert.True(Loaded("Tutorial.CandidateGeneration"));
		Assert.Equal(1, tutorials.FindSet("Tutorial.CandidateGeneration").OpenCount);
		play.Seconds(1); // it slides in
		Assert.Equal(Game.LocalizationCenter.GetTranslation("Tutorial/CandidateGeneration.1"), Page());
		// While one tutorial is open, another one's signal loads nothing.
		play.Dispatch(GameSignals.TUTORIAL_OVERLAY); // one at a time
		Assert.False(Loaded("Tutorial.Overlay"));
		Assert.False(Host.Program.Type(play.Scene, "CandidateSelectionSetupView.DoNext")); // under its cover
		play.Send("CloseTutorial"); // its panel's button
		play.Until("UnloadTutorial", 5);
		// A moment for the unload to finish before its scene and objects are checked.
		play.Seconds(0.1f);
		Assert.False(Loaded("Tutorial.CandidateGeneration"));
		Assert.Null(GameObject.Find("Tutorial.CandidateGeneration")); // its objects gone with it
		play.Dispatch(GameSignals.TUTORIAL_CANDIDATE_GENERATION); // once a session
		Assert.False(Loaded("Tutorial.CandidateGeneration"));
		play.Send("CandidateSelectionSetupView.DoPrevious"); // back at the title, its game menu
		play.Until("OpenTitleScreen", 10);
		play.Send("OpenGameMenu");
		play.Send("TutorialSettingsViewViewBase.ExecuteSetTutorialsEnabled"); // the settings' tutorials toggle, switched off
		play.Send("CloseGameMenu");
		play.Dispatch(GameSignals.TUTORIAL_OVERLAY);
		Assert.False(Loaded("Tutorial.Overlay"));
	}

	[Fact]
	public void G2_ATutorialGameWelcomesThePlayerFirstAndAQuickPlayAfterItIsANormalGame() {
		Play play = Play.Title();
		TutorialManagerViewModel tutorials = play.Scene.Get<TutorialManagerView>().TutorialManager;
		Button save = Play.Field<Button>(play.Scene.Get<MainInfoHudView>(), "saveLoadButton");
		play.Send("OpenTutorialEncyclopediaScreen");
		GameObject encyclopedia = Play.Field<GameObject>(play.Scene.Root.transform.Find("TutorialEncyclopediaPanel").GetComponent<SignalledGuiPanelHandler>(), "panelRoot");
		Assert.True(encyclopedia.activeSelf);
		play.Send("CloseTutorialEncyclopediaScreen");
		Assert.False(encyclopedia.activeSelf);
		// A day count that differs from the variable, so the assertion after tutorial mode starts
		// shows that the count was reset.
		play.Campaign.DayCount = 3;
		play.Send("EnableTutorialMode"); // the title's tutorial button: the new game's setup in tutorial mode
		play.Until("Tutorial.CandidateGeneration", 10);
		Assert.True(play.Campaign.IsTutorialMode);
		Assert.Equal(GameVariablesQuery.GetInt("NumberOfDays"), play.Campaign.DayCount);
		Assert.False(save.interactable);
		play.CloseTutorial();
		foreach (string step in new[] { "CandidateSelectionSetupView.DoNext", "MapSelectionView.DoNext", "PlatformSelectionView.DoRandom", "PlatformSelectionView.DoNext",
				"StaffSelectionView.DoNext" }) {
			play.Send(step);
			play.Seconds(0.5f);
			// Not every step opens a tutorial, so the panel is closed only when one is shown.
			if (Host.MainScene.OpenTutorial() != null) play.CloseTutorial(); // the next step's, shown as it opens
		}
		// A set that is never found gives null, which fails the assertion instead of throwing.
		foreach (string set in new[] { "CandidateGenerationHQ", "CandidateGenerationPlatform", "CandidateGenerationStaff", "Difficulty" }) Assert.Equal(1, tutorials.FindSet("Tutorial." + set)?.OpenCount);
		play.Send("DifficultySettingsView.DoPlay");
		play.Until("Tutorial.WorldMap", 30);
		play.Seconds(1);
		Assert.Equal("WelcomeTutorial", Play.Field<string>(play.Scene.Get("TurnSequenceManager"), "currentState"));
		play.Send("TutorialSetPanel.Next"); // the next page
		Assert.Equal(Game.LocalizationCenter.GetTranslation("Tutorial/WorldMap.2"), Page());
		play.Send("CloseTutorial");
		play.Until("StartAiControl", 30); // the first turn
		Assert.True(play.Dispatched("Tutorial.WorldMap.Done"));
		Assert.Same(play.Human, play.Candidates.CurrentCandidate);
		play.Send("OpenMainInfoGrid");
		Assert.True(Loaded("Tutorial.DistrictGrid")); // the grid's, as it opens
		play.CloseTutorial();
		play.Send("OpenGameMenu");
		play.Send("GameMenuHandler.OpenMainMenu");
		play.Until("OpenTitleScreen", 10);
		play.Send("RequestQuickPlay");
		play.Until("StartAiControl", 60);
		Assert.False(play.Campaign.IsTutorialMode);
		Assert.True(save.interactable);
		// After the quick play the tutorials are off.
		Assert.False(tutorials.TutorialsEnabled);
	}

	[Fact]
	public void H2_AnUnlockShowsTheToastWithWhatItUnlockedAndThePanelShowsIt() {
		Play play = Play.Title();
		play.Dispatch(GameSignals.TRACK_ACHIEVEMENTS, "Name", "Summer President"); // as the election's achievements handler does
		Assert.True(play.Dispatched("ShowAchievementUnlocked"));
		AchievementTab toast = Play.Field<AchievementTab>(play.Scene.Get("AchievementsNotificationHandler"), "achievementNotification");
		play.Seconds(3); // it comes down
		Assert.Contains("South Island", Play.Field<Text>(toast, "descriptionLabel").text); // the island it unlocks
		// The toast rests at y 0 while shown and at y 100 once gone; both are compared to one
		// decimal place.
		Assert.Equal(0f, ((RectTransform)toast.transform).anchoredPosition.y, 1);
		play.Seconds(6); // shown 4 s, then it goes
		Assert.Equal(100f, ((RectTransform)toast.transform).anchoredPosition.y, 1);
		play.Send("OpenAchievementsPanel");
		AchievementPanelView panel = play.Scene.Get<AchievementPanelView>();
		AchievementTab[] tabs = Play.Field<AchievementTab[]>(panel, "tabs");
		int index = panel.AchievementCenter.Achievements.IndexOf(Achievement("Summer President"));
		Assert.Equal("1/1", Play.Field<Text>(tabs[index], "progressLabel").text);
		Assert.True(Play.Field<GameObject>(tabs[index], "unlockedMarker").activeSelf);
		// Only achievements with Display 1 get a tab; the other entries of the array stay null.
		Assert.Equal(panel.AchievementCenter.Achievements.Count(a => a.Display == 1), tabs.Count(t => t != null));
		// the rows shown: each one's title, description and progress, earned or not
		Assert.Contains("\n    Summer President\n    Win an election on Summer Island.\n    1/1\n", Looked("AchievementPanelViewPanel"));
		Assert.Contains("\n    Mayor\n    Finish an election, won or lost.\n    0/1\n", Looked("AchievementPanelViewPanel"));
	}

	[Fact]
	public void I2_SoundSignalsPlayTheirClipAtTheSetVolumeAndTheMusicChanges() {
		Play play = Play.Title();
		// The first BGM handler plays the music and the second the ambient sound.
		AudioSource music = Play.Field<AudioSource>(Play.Field<Array>(play.Scene.Get("BgmHandler"), "bgmHandlers").GetValue(0), "musicSource");
		Assert.True(music.isPlaying && music.clip.name == "Clean"); // as a campaign starts
		play.Send("OpenGameMenu");
		play.Send("GameMenuHandler.masterVolumeSlider=0.5"); // the menu's sliders
		play.Send("GameMenuHandler.soundsVolumeSlider=0.8");
		play.Dispatch(GameSignals.POSITIVE_EVENT); // as an event's good outcome does
		AudioSource sound = UnityEngine.Object.FindObjectsOfType<AudioSource>().Single(a => a.clip != null && a.clip.name == "PositiveEvent");
		Assert.True(sound.isPlaying);
		// The clip's volume is the master times the sounds slider: 0.5 × 0.8 = 0.4.
		Assert.Equal(0.4f, sound.volume, 3);
		play.Send("GameMenuHandler.soundsVolumeSlider=0");
		play.Seconds(1); // the first has played
		play.Dispatch(GameSignals.NEGATIVE_EVENT);
		// With the sounds slider at 0, the negative clip is never started.
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.clip != null && a.clip.name == "NegativeEvent" && a.isPlaying);
		play.Send("GameMenuHandler.musicVolumeSlider=0.6");
		// a slider typed with no number, a list's entry past its ends (three salary rows) or not a number: one line each, nothing done
		foreach (string wrong in new[] { "GameMenuHandler.musicVolumeSlider=abc", "StaffPaySalaryDisplay[3].yesToggle=false", "StaffPaySalaryDisplay[-1].yesToggle=false",
			"GameMenuHandler.musicVolumeSlider[x]=1", "ChoiceDisplay[-1].SelectChoice" }) {
			// The error log's length before the command, so that a wrong command may print its one
			// line but add no error.
			int errors = play.Errors.ToString().Length;
			Assert.Single(Play.Log(() => Assert.False(Host.Program.Type(play.Scene, wrong))).Trim().Split('\n'));
			Assert.Equal(errors, play.Errors.ToString().Length);
		}
		play.Send("CloseGameMenu"); // the world goes on
		play.Dispatch(GameSignals.CHANGE_MUSIC_CORRUPT); // as the corruption meter does
		play.Seconds(1); // the old music fades out
		Assert.Equal("Corrupt", music.clip.name);
		Assert.True(music.isPlaying);
		// The music's volume is the master times the music slider: 0.5 × 0.6 = 0.3.
		Assert.Equal(0.3f, music.volume, 3);
	}

	[Fact]
	public void I3_TheDayChangeBringsTheIslandsWeatherOrANormalDayWithItsAmbientSound() {
		Play play = Play.Built("--add", "QuickSetupView districtSetId=WinterIsland startingDistrict=Winter1");
		play.Until("StartAiControl", 60);
		play.EndTurn();
		play.Until("EndDayTransition", 300);
		// Only the signals after the last day transition count; earlier days' weather does not.
		bool snowing = After(play, "PlaySnowing", "EndDayTransition") >= 0;
		// Exactly one of snow or a normal day is played, never both and never neither.
		Assert.NotEqual(snowing, After(play, "PlayNormalDay", "EndDayTransition") >= 0);
		Assert.DoesNotContain("PlayRaining", play.Signals);
		Component effect = Host.MainScene.Active("MapEnvironmentEffect");
		Assert.Equal("WinterIsland", effect.transform.root.name); // the island's map scene's
		// A second active effect would be a second island's.
		Assert.Null(Host.MainScene.Active("MapEnvironmentEffect[1]"));
		Assert.Equal(snowing, Play.Field<ParticleSystem>(effect, "effect").isPlaying);
		play.Seconds(1); // the ambient sound fades over
		// The ambient clip is on the second BGM handler, the one after the music's.
		Assert.Equal(snowing ? "Snowing" : "NormalDay", Play.Field<AudioSource>(Play.Field<Array>(play.Scene.Get("BgmHandler"), "bgmHandlers").GetValue(1), "musicSource").clip.name);
	}

	[Fact]
	public void I4_CreditsOpenAndCloseTheModalMessagesButtonsSendTheirChoiceAndQuitEndsTheGame() {
		Play play = Play.Title();
		GameObject credits = Play.Field<GameObject>(play.Scene.Root.transform.Find("CreditsPanel").GetComponent<SignalledGuiPanelHandler>(), "panelRoot");
		play.Send("OpenCredits");
		Assert.True(credits.activeSelf);
		play.Send("CloseCredits");
		Assert.False(credits.activeSelf);
		// as the load panel's Delete button asks
		play.Dispatch(GameSignals.SHOW_MODAL_MESSAGE, "Title", "Delete", "Message", "Delete the save?", "ModalChoice1", "DeleteLoad", "ModalChoice2", "CloseModalMessage");
		ModalMessagePanelHandler modal = play.Scene.Get<ModalMessagePanelHandler>();
		Assert.True(Play.Field<GameObject>(modal, "panelRoot").activeSelf);
		Assert.Equal("Delete the save?", Play.Field<Text>(modal, "messageLabel").text);
		play.Send("ModalMessagePanelHandler.SelectChoice1");
		Assert.True(play.Dispatched("DeleteLoad"));
		Assert.False(Play.Field<GameObject>(modal, "panelRoot").activeSelf);
		// over a button its ChangePointerEventTrigger turns the pointer to the hand; leaving the title turns it back
		play.Send("Hover StartNewOnePlayerGame");
		Assert.Equal("Interactable", Cursor.Texture.name);
		play.Send("StartNewOnePlayerGame");
		play.Until("CloseTitleScreen", 5); // the transition's fade
		Assert.Equal("Normal", Cursor.Texture.name);
		play.CloseTutorial();
		// the island step's concern icon: the pointer enters and leaves it (its EventTrigger calls the dispatcher)
		play.Send("CandidateSelectionSetupView.DoNext");
		play.CloseTutorial(); // the island step's
		ConcernIconDisplay display = (ConcernIconDisplay)Play.Field<Array>(play.Scene.Get<MapSelectionView>(), "concernIconDisplays").GetValue(0);
		Component icon = Play.Field<Component>(display, "hoverDispatcher"), hover = play.Scene.Get("TextContext");
		// The handlers are called by reflection, as the icon's EventTrigger would call them when
		// the pointer enters and leaves.
		icon.GetType().GetMethod("OnEnter").Invoke(icon, null);
		Assert.True(Play.Field<GameObject>(hover, "displayRoot").activeSelf);
		string concern = Play.Field<Image>(display, "icon").sprite.name; // the HQ district's first concern
		Assert.Equal(LocalizationCenter.GetTranslation("Concerns/" + concern), Play.Field<Text>(hover, "label").text);
		icon.GetType().GetMethod("OnExit").Invoke(icon, null);
		Assert.False(Play.Field<GameObject>(hover, "displayRoot").activeSelf);
		play.Send("MapSelectionView.DoBack"); // back to the title
		play.Send("CandidateSelectionSetupView.DoPrevious");
		play.Until("OpenTitleScreen", 10);
		play.Send("QuitApplication"); // the title's Quit
		Assert.True(HostLoop.QuitRequested);
	}

	[Fact]
	public void I4_TheHoverTextOfTheWidgetThePointerIsOnShowsTillItLeaves() {
		Play play = Play.HumanTurn();
		Component hover = play.Scene.Get("TextContext");
		play.Send("SelectStaff StaffViewModel=1");
		play.Send("Hover RequestRally"); // an action's toggle: its display's hover text
		// Look lists each shown label four spaces in, under its panel's heading.
		Assert.Contains("[MainScene/HoverText]\n    " + LocalizationCenter.GetTranslation("ActionDescriptions/RallyDescription"), Play.Log(Host.Program.Look));
		play.Send("OpenCandidateInfoPanel"); // a click elsewhere: the pointer leaves the toggle, its hover text closes
		Assert.False(Play.Field<GameObject>(hover, "displayRoot").activeSelf);
		play.Send("Hover MainInfoHudView.candidateAvatarIcons[1]"); // the HUD's avatar of the opponent
		Assert.Equal(play.Ai.Name, Play.Field<Text>(hover, "label").text);
		play.Send("Hover OpenGameMenu"); // no hover text: the avatar's closes
		Assert.False(Play.Field<GameObject>(hover, "displayRoot").activeSelf);
	}

	[Fact]
	public void I5_TheMenusLanguageChangesTheViewsTextsAndHoldsAtTheNextStart() {
		Play play = Play.HumanTurn();
		DistrictViewModel d = play.ModelCenter.DistrictsManager.CurrentMapDistricts.Last();
		play.Dispatch(GameSignals.DISTRICT_SELECTED_IN_WORLD, "DistrictId", d.Identifier); // the district info panel
		play.Send("OpenEventWindow");
		Text[] labels = { Play.Field<Text>(play.Scene.Get<CampaignLengthSelectionView>(), "campaignLengthLabel"), // setup steps'
			Play.Field<Text>(play.Scene.Get<MapSelectionView>(), "mapNameLabel"),
			Play.Field<Text>(play.Scene.Get("StandardEventRenderer"), "header"), Play.Field<Text>(play.Scene.Get<DistrictInfoPanelView>(), "districtNameLabel") };
		string[] english = labels.Select(l => l.text).ToArray();
		play.Send("OpenGameMenu");
		play.Send("GameMenuHandler.NextLanguage");
		Assert.Equal("Español", Play.Field<Text>(play.Scene.Get("GameMenuHandler"), "languageLabel").text);
		// Every label changes, so none of them kept its English text.
		Assert.All(labels, l => Assert.DoesNotContain(l.text, english));
		play.Send("GameMenuHandler.PreviousLanguage");
		Assert.Equal(english, labels.Select(l => l.text));
		play.Send("GameMenuHandler.NextLanguage");
		// The saved index is read after the last switch, while Español is selected.
		int saved = PlayerPrefs.GetInt("PoliticalAnimals.Settings.LanguageIndex");
		play = Play.Built(); // the next start, with the player's settings
		// The index is written back after the build; the two frames after it give the views time
		// to read it.
		PlayerPrefs.SetInt("PoliticalAnimals.Settings.LanguageIndex", saved);
		HostLoop.Frames(2);
		Assert.Equal("Español", Play.Field<Text>(play.Scene.Get("GameMenuHandler"), "languageLabel").text);
		Assert.EndsWith(" días", Play.Field<Text>(play.Scene.Get<CampaignLengthSelectionView>(), "campaignLengthLabel").text);
	}

	// A typed Look's panel (its heading to the next one).
	static string Looked(string panel) {
		// Headings are indented two spaces and their labels four, so "\n  [" marks the start of
		// the next panel.
		string look = Play.Log(Host.Program.Look), heading = "  [MainScene/" + panel + "]\n";
		// A panel with nothing shown has no heading, so null means not shown.
		if (!look.Contains(heading)) return null;
		look = look.Substring(look.IndexOf(heading));
		// The panel's text runs up to and including the newline before the next heading, or to the
		// end when it is the last panel.
		return look.IndexOf("\n  [") < 0 ? look : look.Substring(0, look.IndexOf("\n  [") + 1);
	}

	[Fact]
	public void I6_LookPrintsTheLabelsShownNowUnderTheirPanel() {
		Play play = Play.HumanTurn();
		// The turn's card slid out, so its panel prints nothing.
		Assert.Null(Looked("TurnIntermissionHandler")); // the turn's card slid out
		play.Send("OpenPopulationOverlay");
		string population = Looked("DistrictOverlayUIManager");
		play.Send("ClosePopulationOverlay");
		Assert.Null(Looked("DistrictOverlayUIManager")); // the closed overlay's figures hidden with it
		Assert.NotNull(population);
		play.Send("OpenCandidateInfoPanel");
		Assert.Contains("\n    " + play.Human.Name + "\n", Looked("CandidateInfoPanelView"));
		Assert.Contains("\n    " + play.Human.Issues[0].Value + "\n", Looked("CandidateInfoPanelView"));
		play.Send("SelectStaff StaffViewModel=1");
		play.Send("RequestRally");
		play.Send("CampaignView.budgetHandler.budgetSlider=3000");
		play.Send("CampaignView.ExecuteDoCampaign");
		Text rally = Play.Field<Text>(UnityEngine.Object.FindObjectOfType<CampaignResultView>(), "actionText"); // the result's popup
		string shown = rally.text;
		// The popup's text is the first line under its heading.
		Assert.StartsWith("  [MainScene/ActionResultHandler]\n    " + shown + "\n", Looked("ActionResultHandler"));
		play.Seconds(8); // the result shown, then gone
		Assert.Null(Looked("ActionResultHandler"));
		play.Send("SelectStaff StaffViewModel=0"); // a fundraiser's result as well
		play.Send("RequestRaiseFunds");
		play.Send("RaiseFundsView.ExecuteDoRaiseFunds");
		play.Seconds(8);
		Assert.Null(Looked("ActionResultHandler"));
		// The label keeps its text while hidden, so Look leaves it out because it is hidden, not
		// because it is empty.
		Assert.Equal(shown, rally.text); // hidden, its text kept
	}
}
