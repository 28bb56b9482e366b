// The campaign's end (last day, moral compass), the tutorials, the achievements' toast and panel, Steam, sound and the
// generic panels: one test a job through the whole scene, as in JobTests.
using System;
using System.Linq;
using Common.Query;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndAndPresentationJobs {
	static AchievementViewModel Achievement(string name) {
		return QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel").First(a => a.Name == name);
	}

	static int After(Play play, string signal, string after) { return play.Signals.IndexOf(signal, play.Signals.LastIndexOf(after) + 1); }

	[Fact]
	public void E1_AfterTheLastDayTheHudGoesAndTheElectionPanelOpens() {
		Play play = Play.HumanTurn();
		Assert.False(Host.Program.Type(play.Scene, "ElectionNewsView.OpenMainMenu")); // the newspaper's button: not before the election
		play.Campaign.DayCount = 1; // the last day
		play.Send("EndTurnRequested");
		play.Until("OpenElectionPanel", 300);
		Assert.True(play.Campaign.IsElectionDay);
		Assert.True(play.Signals.LastIndexOf("ElectionDay") < play.Signals.LastIndexOf("OpenElectionPanel"));
		Assert.All(Play.Field<GameObject[]>(play.Scene.Get<MainInfoHudView>(), "viewRoots"), root => Assert.False(root.activeSelf));
		Assert.False(Play.Field<GameObject>(play.Scene.Get("ActionsPanelHandler"), "view").activeSelf);
		int from = play.Signals.Count;
		play.Send("LastDaySettingsView.OnClickGo"); // the last-day panel's Go
		Assert.Equal(new[] { "ClearAllDialog", "OpenElectionPanel" }, play.Signals.Skip(from).Where(s => s == "ClearAllDialog" || s == "OpenElectionPanel"));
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
		play.Seconds(2);
		Assert.True(Play.Field<GameObject>(compass, "mainMenuButton").activeSelf);
		play.Send("MoralCompassView.OpenMainMenu");
		play.Until("OpenTitleScreen", 10);
		Assert.True(play.Dispatched("CloseMoralCompass"));
	}

	// The tutorial scene's panel (scene files are not part of the scripts): as the loaded scene would bring it.
	static void TutorialPanel() {
		GameObject panel = new GameObject("TutorialPanel");
		panel.SetActive(false);
		Component behaviour = panel.AddComponent(typeof(GameSignals).Assembly.GetType("Game.TutorialPanelBehaviour"));
		Host.MainScene.SetField(behaviour, "graphicRoot", new GameObject("GraphicRoot", typeof(RectTransform)).GetComponent<RectTransform>());
		Host.MainScene.SetField(behaviour, "cover", new GameObject("Cover", typeof(RectTransform)).AddComponent<Image>());
		panel.SetActive(true);
	}

	[Fact]
	public void G1_TheSetupsTutorialOpensOnceAndClosingItUnloadsIt() {
		Play play = Play.Title();
		play.Send("EnableTutorialMode"); // the title's tutorial button
		play.Send("StartNewOnePlayerGame");
		play.Until("Tutorial.CandidateGeneration", 10);
		TutorialManagerViewModel tutorials = play.Scene.Get<TutorialManagerView>().TutorialManager;
		Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("Tutorial.CandidateGeneration").isLoaded);
		Assert.Equal(1, tutorials.FindSet("Tutorial.CandidateGeneration").OpenCount);
		TutorialPanel();
		play.Seconds(1); // it slides in
		play.Send("CloseTutorial");
		play.Until("UnloadTutorial", 5);
		Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("Tutorial.CandidateGeneration").isLoaded);
		play.Dispatch(GameSignals.TUTORIAL_CANDIDATE_GENERATION); // once a session
		Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("Tutorial.CandidateGeneration").isLoaded);
	}

	[Fact]
	public void G2_TutorialModeLocksSavingAndQuickPlayTurnsTutorialsOff() {
		Play play = Play.Title();
		TutorialManagerViewModel tutorials = play.Scene.Get<TutorialManagerView>().TutorialManager;
		Button save = Play.Field<Button>(play.Scene.Get<MainInfoHudView>(), "saveLoadButton");
		play.Campaign.DayCount = 3;
		play.Send("EnableTutorialMode");
		Assert.True(play.Campaign.IsTutorialMode);
		Assert.Equal(GameVariablesQuery.GetInt("NumberOfDays"), play.Campaign.DayCount);
		Assert.True(tutorials.TutorialsEnabled);
		Assert.False(save.interactable);
		play.Send("OpenTutorialEncyclopediaScreen");
		GameObject encyclopedia = Play.Field<GameObject>(play.Scene.Root.transform.Find("TutorialEncyclopediaPanel").GetComponent<SignalledGuiPanelHandler>(), "panelRoot");
		Assert.True(encyclopedia.activeSelf);
		play.Send("CloseTutorialEncyclopediaScreen");
		Assert.False(encyclopedia.activeSelf);
		play.Send("EnableNormalMode");
		Assert.False(play.Campaign.IsTutorialMode);
		Assert.True(save.interactable);
		play.Send("RequestQuickPlay");
		play.Until("GameSetupFinished", 30);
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
		Assert.Equal(0f, ((RectTransform)toast.transform).anchoredPosition.y, 1);
		play.Seconds(6); // shown 4 s, then it goes
		Assert.Equal(100f, ((RectTransform)toast.transform).anchoredPosition.y, 1);
		play.Send("OpenAchievementsPanel");
		AchievementPanelView panel = play.Scene.Get<AchievementPanelView>();
		AchievementTab[] tabs = Play.Field<AchievementTab[]>(panel, "tabs");
		int index = panel.AchievementCenter.Achievements.IndexOf(Achievement("Summer President"));
		Assert.Equal("1/1", Play.Field<Text>(tabs[index], "progressLabel").text);
		Assert.True(Play.Field<GameObject>(tabs[index], "unlockedMarker").activeSelf);
		Assert.Equal(panel.AchievementCenter.Achievements.Count(a => a.Display == 1), tabs.Count(t => t != null));
	}

	[Fact]
	public void H3_WithoutSteamAchievementsStayLocalAndThePlayerHasNoSteamName() {
		Play play = Play.Title();
		Assert.Equal("", QuerySystem.Query<string>("GetSteamUserName"));
		play.Dispatch(GameSignals.TRACK_ACHIEVEMENTS, "Name", "Mayor");
		play.Seconds(1);
		Assert.True(Achievement("Mayor").IsUnlocked);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(SteamAchievementView))); // nothing to push to Steam
		Assert.False(HostLoop.QuitRequested);
		Assert.Equal("", play.Errors.ToString());
	}

	[Fact]
	public void I2_SoundSignalsPlayTheirClipAtTheSetVolumeAndTheMusicChanges() {
		Play play = Play.Title();
		AudioSource music = Play.Field<AudioSource>(Play.Field<Array>(play.Scene.Get("BgmHandler"), "bgmHandlers").GetValue(0), "musicSource");
		Assert.True(music.isPlaying && music.clip.name == "Clean"); // as a campaign starts
		play.Send("GameMenuHandler.masterVolumeSlider=0.5"); // the menu's sliders
		play.Send("GameMenuHandler.soundsVolumeSlider=0.8");
		play.Send("PositiveEvent");
		AudioSource sound = UnityEngine.Object.FindObjectsOfType<AudioSource>().Single(a => a.clip != null && a.clip.name == "PositiveEvent");
		Assert.True(sound.isPlaying);
		Assert.Equal(0.4f, sound.volume, 3);
		play.Send("GameMenuHandler.soundsVolumeSlider=0");
		play.Seconds(1); // the first has played
		play.Send("NegativeEvent");
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.clip != null && a.clip.name == "NegativeEvent" && a.isPlaying);
		play.Send("GameMenuHandler.musicVolumeSlider=0.6");
		play.Send("ChangeMusicCorrupt"); // as the corruption meter does
		play.Seconds(1); // the old music fades out
		Assert.Equal("Corrupt", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal(0.3f, music.volume, 3);
	}

	[Fact]
	public void I3_TheDayChangeBringsTheWeatherOrANormalDayWithItsAmbientSound() {
		Play play = Play.HumanTurn();
		play.Send("EndTurnRequested");
		play.Until("EndDayTransition", 300);
		bool raining = After(play, "PlayRaining", "EndDayTransition") >= 0;
		Assert.NotEqual(raining, After(play, "PlayNormalDay", "EndDayTransition") >= 0);
		Assert.Equal(raining, Play.Field<ParticleSystem>(play.Scene.Get("MapEnvironmentEffect"), "effect").isPlaying);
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
		// a button's ChangePointerEventTrigger turns the pointer to the hand; leaving the title turns it back
		play.Dispatch(GameSignals.CHANGE_POINTER, "Id", "Interactable");
		Assert.Equal("Interactable", Cursor.Texture.name);
		play.Send("StartNewOnePlayerGame");
		play.Until("CloseTitleScreen", 5); // the transition's fade
		Assert.Equal("Normal", Cursor.Texture.name);
		// the island step's concern icon: the pointer enters and leaves it (its EventTrigger calls the dispatcher)
		play.Send("CandidateSelectionSetupView.DoNext");
		ConcernIconDisplay display = (ConcernIconDisplay)Play.Field<Array>(play.Scene.Get<MapSelectionView>(), "concernIconDisplays").GetValue(0);
		Component icon = Play.Field<Component>(display, "hoverDispatcher"), hover = play.Scene.Get("TextContext");
		icon.GetType().GetMethod("OnEnter").Invoke(icon, null);
		Assert.True(Play.Field<GameObject>(hover, "displayRoot").activeSelf);
		string concern = Play.Field<Image>(display, "icon").sprite.name; // the HQ district's first concern
		Assert.Equal(LocalizationCenter.GetTranslation("Concerns/" + concern), Play.Field<Text>(hover, "label").text);
		icon.GetType().GetMethod("OnExit").Invoke(icon, null);
		Assert.False(Play.Field<GameObject>(hover, "displayRoot").activeSelf);
		play.Send("QuitApplication"); // the title's Quit
		Assert.True(HostLoop.QuitRequested);
	}
}
