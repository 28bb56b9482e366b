// The turn flow's jobs (C1, C3, C5, C6, C9, C10, D2-D4) and the bribe and salary jobs (B7, B22), seen on a campaign day played
// through as the start program plays it.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A quick game's first day and the start of the second, with what the day's jobs leave behind at each step:
//  - day 1, the human's turn: a scandal about to be found (9 tokens, 1 unchecked) in district S; a bribe at HQ (corruption);
//    a gift at HQ that brings its patrons to 80 (capture); the AI left without command points (its turn only raises funds);
//  - the AI's turn (its day-1 event), the end of the day, day 2: the human's salary, start of turn (the scandal's notification
//    read, the AI's event's dismissed), then the AI's salary.
public sealed class CampaignDay {
	internal readonly Play Play;
	public readonly DistrictViewModel Hq, S;
	public int BribeSpent, CorruptionAfterBribe, CorruptionSent = -1;
	public int ReputationBefore, ReputationAfter, RelationshipBefore;
	public int[] RelationshipsAfter;
	public int AiMoneyBeforeSalary, AiMoneyAfterSalary, AiSalaries, HumanMoneyBeforeSalary, HumanMoneyAfterSalary, HumanSalaries;
	public bool AiStaffPaid, HumanStaffPaid, SalaryPanelClosed;
	public CandidateBonusViewModel[] HumanBonusesAfterGift;
	public GameObject RelationshipResult, Hearts;
	public bool ResultShownAfterGift, HeartsShownAfterGift, HqFullyOwnedAfterGift, HumanTurnOnDay2;
	public OpponentEventNotificationViewModel AiEvent;
	public ScandalNotificationViewModel ScandalFound;
	public bool ScandalShownOnDay2, AiEventShownOnDay2, ScandalKeptAfterDay2, ScandalShownAfterDay2;
	public bool AiEventViewDuringAiTurn;
	public int AiEventDay = -1;
	public string DayText, DaysLeftText, IntermissionDay, IntermissionCenter, Music;
	public float Saturation;
	public float DayBar;
	public int HumanCommandPoints, ExpectedCommandPoints, DayCountOnDay2, DayNumberOnDay2, HumanUncheckedOnDay2;
	public int[] ScandalOnDay2;
	public int HumanSignalsFrom, Day2From;
	public string StatusAfterBribe, ScandalDetails, LookAfterDetails;
	public bool StatusShownAfterGiverSelected, AiEventKeptAfterRemove, AiEventShownAfterRemove;

	/// <summary>
	/// The steps run in order on one shared game: each value is read before the next step changes
	/// it.
	/// </summary>
	public CampaignDay() {
		Play = Play.HumanTurn();
		CandidateViewModel human = Play.Human, ai = Play.Ai;
		IEnumerable<DistrictViewModel> island = Play.ModelCenter.DistrictsManager.CurrentMapDistricts;
		Hq = island.First(d => d.Identifier == human.StartingDistrict);
		// S is neither candidate's HQ, so the day's actions at HQ leave it alone.
		S = island.First(d => d.Identifier != human.StartingDistrict && d.Identifier != ai.StartingDistrict);

		// District S: 40% of its people for the human, patrons at 50, a ninth scandal token and a tenth still unchecked.
		ReputationBefore = S.Population * 2 / 5;
		S.FindReputation(human.Identifier).Value = ReputationBefore;
		// The AI's reputation is capped so the two together never exceed the population.
		S.FindReputation(ai.Identifier).Value = Math.Min(S.FindReputation(ai.Identifier).Value, S.Population - ReputationBefore);
		Relationships(S, 50);
		ScandalViewModel scandal = S.FindScandal(human.Identifier);
		scandal.TokenCount = 9;
		World.Ctl<ScandalController>().CommitScandal(scandal); // as a corrupt action does when its scandal comes out
		// With no command points, the AI's turn can only raise funds.
		ai.CommandPoints = 0;

		// The bribe at HQ (all its people but one for the human: one left to win), from the actions panel.
		Hq.FindReputation(human.Identifier).Value = Hq.Population - 1;
		Play.Send("SelectStaff StaffViewModel=" + human.StaffList.First(s => s.Type != StaffType.Candidate).Identifier);
		Play.Send("RequestBribe");
		Play.Send("BribeView.budgetHandler.budgetSlider=3000");
		BribeSpent = human.Money;
		Play.Send("BribeView.ExecuteDoBribe");
		BribeSpent -= human.Money;
		CorruptionAfterBribe = human.CorruptionPoints;
		// The listener is added after the bribe, so it records only the day's-end corruption
		// update that C10 checks.
		Signal.SignalListener corruption = p => CorruptionSent = (int)p.GetParameter("Value");
		GameSignals.CORRUPTION_CHANGED.AddListener(corruption);
		Play.Seconds(4); // the bribe's animation
		// the briber selected again: the status panel says the turn is over, till another member is selected (the giver)
		Play.Send("SelectStaff StaffViewModel=" + human.StaffList.First(s => s.Type != StaffType.Candidate).Identifier);
		Text status = Play.Field<Text>(Play.Scene.Get("StaffStatusPanel"), "statusLabel");
		StatusAfterBribe = Play.Scene.Shown(status) ? status.text : null;

		// The gift at HQ: patrons at 78, the funds patron's gift enough for an average of 80.
		Relationships(Hq, 78);
		StaffViewModel giver = human.StaffList.Last(s => s.Type != StaffType.Candidate);
		Play.Send("SelectStaff StaffViewModel=" + giver.Identifier);
		StatusShownAfterGiverSelected = Play.Scene.Shown(status);
		Play.Send("RequestGift");
		GiftView gift = Play.Scene.Get<GiftView>();
		Play.Send("GiftView.TogglePatronAt(" + Hq.Patrons.IndexOf(Hq.FindPatronByType(PatronType.Funds)) + ")");
		// The budget grows in steps of 100 until the gift reaches +6.
		for (int budget = 100; gift.Gift.RelationshipChange < 6; budget += 100) Play.Send("GiftView.budgetHandler.budgetSlider=" + budget);
		Play.Send("GiftView.ExecuteDoGift");
		HumanBonusesAfterGift = human.Bonuses.ToArray();
		HqFullyOwnedAfterGift = Hq.IsFullyOwned(human.Identifier);
		// These objects are kept, and D4 later finds the same pooled objects inactive.
		RelationshipResult = Active(Play.Field<Component>(Play.Scene.Get("ActionResultHandler"), "pool").transform, "KapitanRelationshipResultView");
		Hearts = Active(World.Query<StaffTokenView>("ResolveStaffTokenView", "StaffViewModel", giver).WorldTransform, "GiftHearts"); // played over the giver
		ResultShownAfterGift = RelationshipResult != null;
		HeartsShownAfterGift = Hearts != null;
		Play.Seconds(8); // the result shown, its bar filled, then gone

		// The AI's turn: its event, then the end of the day.
		Play.AnswerEvent();
		// Signals from this index on belong to the AI's turn and after.
		HumanSignalsFrom = Play.Signals.Count;
		Play.Send("EndTurnRequested");
		NotificationCenterViewModel news = Play.Scene.Get<NotificationCenterView>().NotificationCenter;
		Play.Until("EventDone", 60);
		AiEvent = news.OpponentEventNotifs.LastOrDefault();
		AiEventViewDuringAiTurn = Shown(AiEvent);
		AiEventDay = Play.Scene.Get<EventWindow>().EventsSystem.FindCandidateProcessedEvent(ai.Identifier).DayNumbers.FirstOrDefault();

		// Day 2: the day's display, the human's salary, then the start of the human's turn.
		Play.Until("OpenStaffSalaryPanel", 300);
		// The last DayEnded marks the start of day 2 for the signal-order checks.
		Day2From = Play.Signals.LastIndexOf("DayEnded");
		DayText = Play.Field<Text>(Play.Scene.Get<DayNightView>(), "dayText").text;
		Component dayCount = Play.Scene.Get<DayCountView>();
		DaysLeftText = Play.Field<Text>(dayCount, "turnCountLabel").text;
		DayBar = Play.Field<Slider>(dayCount, "bar").value;
		// Each candidate has its own intermission display, indexed by its manager index.
		Component display = ((Array)Play.Field<object>(Play.Scene.Get("TurnIntermissionHandler"), "displays")).GetValue(human.ManagerIndex) as Component;
		IntermissionDay = Play.Field<Text>(display, "dayLabel").text;
		IntermissionCenter = Play.Field<Text>(display, "centerLabel").text;
		Component music = (Component)((Array)Play.Field<object>(Play.Scene.Get("BgmHandler"), "bgmHandlers")).GetValue(0);
		Music = Play.Field<AudioSource>(music, "musicSource").clip.name;
		Saturation = Play.Field<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>(Play.Scene.Get("CorruptionCameraHandler"), "colorCorrection").saturation;
		// This is read again after the AI's turn, so D2 measures only the daily scandal check.
		ReputationBefore = S.FindReputation(human.Identifier).Value; // after the AI's turn
		RelationshipBefore = S.Patrons[0].FindRelationship(human.Identifier).Value;
		HumanCommandPoints = human.CommandPoints;
		// A day starts at 10 points plus the ADD_COMMAND_POINTS and LAZY bonuses.
		ExpectedCommandPoints = 10 + CandidateBonusController.GetTotalBonusAmount(human.Bonuses, CandidateBonusType.ADD_COMMAND_POINTS)
			+ CandidateBonusController.GetTotalBonusAmount(human.Bonuses, CandidateBonusType.LAZY);
		HumanMoneyBeforeSalary = human.Money;
		// The candidate is not on the payroll; only the other staff are paid.
		HumanSalaries = human.StaffList.Where(s => s.Type != StaffType.Candidate).Sum(s => s.DailySalary);
		Play.Send("PayStaffSalaryView.ProceedPayment");
		Play.Until("ProcessStaffSalaryDone", 10);
		HumanMoneyAfterSalary = human.Money;
		HumanStaffPaid = human.StaffList.All(s => s.SalaryPaid);
		// The button can no longer be typed, so the panel has closed after one payment.
		SalaryPanelClosed = !Host.Program.Type(Play.Scene, "PayStaffSalaryView.ProceedPayment"); // paid once
		Play.Until("CandidateTurnControlStarted", 30);
		HumanTurnOnDay2 = Play.Candidates.CurrentCandidate == human;
		DayCountOnDay2 = Play.Campaign.DayCount;
		DayNumberOnDay2 = World.Query<int>("GetDayNumber");
		ScandalOnDay2 = new[] { scandal.TokenCount, scandal.UncheckedCount };
		// Unchecked scandals are summed over all districts, to show the daily check cleared every
		// one.
		HumanUncheckedOnDay2 = island.Sum(d => d.FindScandal(human.Identifier).UncheckedCount);
		ReputationAfter = S.FindReputation(human.Identifier).Value;
		RelationshipsAfter = S.Patrons.Select(p => p.FindRelationship(human.Identifier).Value).ToArray();
		ScandalFound = news.Scandals.FirstOrDefault(n => n.DistrictId == S.Identifier);
		ScandalShownOnDay2 = Shown(ScandalFound);
		AiEventShownOnDay2 = Shown(AiEvent);
		// the scandal's notification opened (its icon), read and closed; the AI's event's dismissed
		Play.Send("NotificationOpenerBehaviour[" + Opener(ScandalFound) + "].Open");
		ScandalDetails = Play.Log(Host.Program.Look);
		Play.Send("HideScandalNotificationDetails");
		LookAfterDetails = Play.Log(Host.Program.Look);
		Play.Send("NotificationOpenerBehaviour[" + Opener(AiEvent) + "].Remove");
		// The icon is destroyed at the end of the frame, so a frame must pass before checking.
		Play.Seconds(0.1f); // its icon destroyed at the frame's end
		AiEventKeptAfterRemove = news.OpponentEventNotifs.Contains(AiEvent);
		AiEventShownAfterRemove = Shown(AiEvent);

		// The AI's salary, at the start of its second turn.
		Play.EndTurn();
		Play.Until("Candidate2Turn", 30);
		AiMoneyBeforeSalary = ai.Money;
		AiSalaries = ai.StaffList.Where(s => s.Type != StaffType.Candidate).Sum(s => s.DailySalary);
		Play.Until("ProcessStaffSalaryDone", 30);
		AiMoneyAfterSalary = ai.Money;
		AiStaffPaid = ai.StaffList.All(s => s.SalaryPaid);

		// The end of day 2: the human's notifications taken away.
		Play.Until("DayEnded", 300);
		ScandalKeptAfterDay2 = news.Scandals.Contains(ScandalFound);
		ScandalShownAfterDay2 = Shown(ScandalFound);
		// CORRUPTION_CHANGED is static, so the listener is removed to keep it from outliving this
		// fixture.
		GameSignals.CORRUPTION_CHANGED.RemoveListener(corruption);
	}

	// The patrons' relationships with the human (the AI has the rest of the 100).
	void Relationships(DistrictViewModel district, int human) {
		foreach (PatronViewModel p in district.Patrons) {
			p.FindRelationship(Play.Human.Identifier).Value = human;
			p.FindRelationship(Play.Ai.Identifier).Value = 100 - human;
		}
	}

	// Whether an opener of the notification centre shows that notification.
	bool Shown(ViewModel notification) {
		NotificationCenterView centre = Play.Scene.Get<NotificationCenterView>();
		// The centre itself is left out, so only an opener showing this notification counts.
		return notification != null && centre.GetComponentsInChildren<ViewBase>().Any(v => v != centre && v.ViewModelObject == notification);
	}

	// The place of the notification's icon among those shown (NotificationOpenerBehaviour[i]).
	int Opener(ViewModel notification) {
		ViewBase opener = Play.Scene.Get<NotificationCenterView>().GetComponentsInChildren<ViewBase>().First(v => v.ViewModelObject == notification);
		// Only the first 30 indices are searched; First throws if the icon is not among them.
		return Enumerable.Range(0, 30).First(i => Host.MainScene.Active("NotificationOpenerBehaviour[" + i + "]") == Play.Field<Component>(opener, "behaviour"));
	}

	// The active copy of a pooled prefab under that object (null if none is out).
	public static GameObject Active(Transform under, string prefab) {
		// Only direct children are searched, for an active copy with the prefab's name.
		foreach (Transform child in under) if (child.name == prefab && child.gameObject.activeSelf) return child.gameObject;
		return null;
	}

	// The signals from one to the next, in order, after that index.
	public bool InOrder(int from, params string[] signals) {
		foreach (string s in signals) {
			from = Play.Signals.IndexOf(s, from);
			if (from < 0) return false;
		}
		return true;
	}
}

/// <summary>
/// xUnit builds CampaignDay once and shares it, so these tests only read what its constructor
/// recorded.
/// </summary>
public class FlowJobs : IClassFixture<CampaignDay> {
	readonly CampaignDay day;
	readonly Play play;
	public FlowJobs(CampaignDay day) { this.day = day; play = day.Play; }

	[Fact]
	public void C1_AfterBothTurnsTheDayEndsAndTheNextBeginsWithTheHumansSalaryAndTurn() {
		Assert.True(day.InOrder(day.HumanSignalsFrom, "Candidate2Turn", "StartAiControl", "EndTurnRequested", "DayEnded", "EndDayTransition",
			"ShowHud", "PlayTurnIntermission", "OpenStaffSalaryPanel", "ProcessStaffSalaryDone", "EnableEndTurn", "StartAiControl", "CandidateTurnControlStarted"));
		// DayCount holds the days left, one fewer than the total on day 2.
		Assert.Equal(play.Campaign.TotalDays - 1, day.DayCountOnDay2);
		Assert.Equal(2, day.DayNumberOnDay2);
		Assert.True(day.HumanTurnOnDay2);
	}

	[Fact]
	public void B7_BribeSpendsTheBudgetSetOnThePanel() {
		Assert.Equal(3000, day.BribeSpent);
		Assert.True(play.Dispatched("BribeExecuted"));
		Assert.Equal(string.Format(LocalizationCenter.GetTranslation("HasFinishedTurn"), play.Human.StaffList.First(s => s.Type != StaffType.Candidate).Name), day.StatusAfterBribe);
		Assert.False(day.StatusShownAfterGiverSelected);
	}

	[Fact]
	public void B22_NextMorningTheHumanPaysTheStaffSalaries() {
		Assert.Equal(day.HumanMoneyBeforeSalary - day.HumanSalaries, day.HumanMoneyAfterSalary);
		Assert.True(day.HumanStaffPaid);
		Assert.True(day.SalaryPanelClosed);
	}

	[Fact]
	public void C3_TheDayChangeFadesShowsTheNewDayAndTheIntermissionCardNamesWhoseTurnItIs() {
		Assert.True(day.InOrder(day.Day2From, "RequestSceneTransition", "EndDayTransition", "TransitionWoosh", "PlayTurnIntermission", "OpenStaffSalaryPanel"));
		Assert.True(day.InOrder(day.Day2From, "DayCountDisplayFinished"));
		Assert.Equal(LocalizationCenter.GetTranslation("Day") + " 2", day.DayText);
		Assert.Equal(LocalizationCenter.GetTranslation("Day") + " 2", day.IntermissionDay);
		Assert.Equal(LocalizationCenter.GetTranslation("PlayerTurn"), day.IntermissionCenter); // one player: "your turn"
		int left = play.Campaign.TotalDays - 1;
		Assert.Equal(LocalizationCenter.GetTranslation("DaysLeft") + ": " + left, day.DaysLeftText);
		// The day bar is the share of days left, e.g. 9 of 10 gives 0.9.
		Assert.Equal((float)left / play.Campaign.TotalDays, day.DayBar, 3);
	}

	[Fact]
	public void C5_TheAiChoosesItsEventWithoutTheWindowAndPaysItsStaff() {
		Assert.Equal(1, day.AiEventDay);
		Assert.NotNull(day.AiEvent);
		Assert.Equal(play.Ai.Identifier, day.AiEvent.CandidateId);
		// Only signals from the AI's turn up to the first DayEnded are searched.
		Assert.DoesNotContain("OpenEventWindow", play.Signals.Skip(day.HumanSignalsFrom).Take(play.Signals.IndexOf("DayEnded", day.HumanSignalsFrom) - day.HumanSignalsFrom));
		Assert.Equal(day.AiMoneyBeforeSalary - day.AiSalaries, day.AiMoneyAfterSalary);
		Assert.True(day.AiStaffPaid);
	}

	[Fact]
	public void C6_EachDayStartsWithCommandPointsAndTheDailyScandalCheck() {
		Assert.Equal(day.ExpectedCommandPoints, day.HumanCommandPoints);
		Assert.Equal(new[] { 10, 0 }, day.ScandalOnDay2); // the unchecked scandal checked: a token
		Assert.Equal(0, day.HumanUncheckedOnDay2);
	}

	[Fact]
	public void C9_GiftingHqsPatronsToFullSupportGivesTheHumanTheDistrictsBonus() {
		Assert.True(day.HqFullyOwnedAfterGift);
		Assert.NotEmpty(day.Hq.Bonuses);
		Assert.All(day.Hq.Bonuses, b => Assert.Contains(day.HumanBonusesAfterGift, h => h.Id == b.Id && h.Type == b.Type));
	}

	[Fact]
	public void C10_ABribeMakesTheHumanPragmaticAndTheMusicChangesAtTheDaysEnd() {
		// C10 expects CorruptionSent to equal this value, so it must stay 8.
		Assert.Equal(8, day.CorruptionAfterBribe); // one corrupt action of one: 8 points
		Assert.Equal(day.CorruptionAfterBribe, day.CorruptionSent);
		Assert.True(day.InOrder(day.Day2From, "EndDayTransition", "OnCorruptionChanged", "ChangeMusicPragmatic"));
		Assert.DoesNotContain("ChangeMusicCorrupt", play.Signals);
		Assert.Equal("Pragmatic", day.Music);
		// With 8 of 30 corruption points: (1 - 0.267) × 0.8 + 0.3 ≈ 0.887.
		Assert.Equal((1f - 8 / 30f) * 0.8f + 0.3f, day.Saturation, 3); // the map's colours fade with corruption
	}

	[Fact]
	public void D2_AScandalFoundAtTheDailyCheckCostsReputationAndPatronsAndIsReported() {
		// Multiplying before dividing keeps the integer result exact: for example, 400 × 50 / 100
		// = 200 lost.
		Assert.Equal(day.ReputationBefore - day.ReputationBefore * 10 * 5 / 100, day.ReputationAfter); // 10 scandals, 5% each
		// For example, patrons at 50 lose (int)(50 × 0.6) = 30, leaving 20.
		Assert.Equal(day.RelationshipBefore - (int)(day.RelationshipBefore * (0.06f * 10)), day.RelationshipsAfter[0]); // 6% a scandal
		ScandalNotificationViewModel found = day.ScandalFound;
		Assert.Equal(play.Human.Identifier, found.CandidateId);
		Assert.Equal(new[] { 10, day.ReputationBefore - day.ReputationAfter, day.ReputationBefore }, new[] { found.ScandalLevel, found.ReputationPenalty, found.PreviousReputation });
		Assert.Equal(day.S.Patrons.Count, found.Relationships.Count);
		Assert.True(day.InOrder(day.Day2From, "ProcessStaffSalaryDone", "BeforeActionExecution", "AfterActionExecution", "CandidateTurnControlStarted"));
	}

	[Fact]
	public void D3_NotificationsOfTheAisTurnWaitForTheHumansTurnAndTheDaysEndClearsThem() {
		Assert.False(day.AiEventViewDuringAiTurn);
		Assert.True(day.AiEventShownOnDay2);
		Assert.True(day.ScandalShownOnDay2); // the human's own, at once
		Assert.Contains("NotificationAdded", play.Signals.Skip(day.Day2From));
		Assert.False(day.ScandalKeptAfterDay2);
		Assert.False(day.ScandalShownAfterDay2);
	}

	[Fact]
	public void D3_ANotificationOpensItsDetailsWhichCloseAndAnotherIsDismissed() {
		string headline = string.Format(LocalizationCenter.GetTranslation("CandidateCaughtInHugeScandal"), play.Human.Name);
		Assert.Contains("[MainScene/ScandalNotificationView]\n    " + headline, day.ScandalDetails);
		Assert.Contains("\n    -" + day.ScandalFound.ReputationPenalty + "\n", day.ScandalDetails);
		Assert.DoesNotContain(headline, day.LookAfterDetails);
		Assert.False(day.AiEventKeptAfterRemove);
		Assert.False(day.AiEventShownAfterRemove);
	}

	[Fact]
	public void D4_AGiftShowsTheRelationshipResultAndHeartsOverTheStaffThenBothGo() {
		Assert.True(day.ResultShownAfterGift);
		Assert.True(day.HeartsShownAfterGift);
		// These objects were still active when recorded, and after eight seconds the pool had put
		// them away.
		Assert.False(day.RelationshipResult.activeSelf);
		Assert.False(day.Hearts.activeSelf);
	}
}

