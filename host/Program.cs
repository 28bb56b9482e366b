// The start program: plays the part of the Unity player for the game's main scene, headless.
//
//   dotnet run --project host
//
// It builds the scene (MainScene.Build), opens the title screen, then reads standard input line by line:
//  - a signal name (GameSignals' names: "RequestQuickPlay", "EndTurnRequested", "WeekendReportClosed", "OpenElectionNews"...),
//    dispatched as the scene's buttons dispatch it (SignalDispatcher), optionally with string parameters "Name Key=Value";
//  - "Type.Method" (or "Type[i].Method"): a button whose click calls that public method of the scene's component
//    (e.g. "PayStaffSalaryView.ProceedPayment", "ElectionNewsView.OpenMainMenu").
// After each line the frames run until the game waits for the player (see WaitingSignals), at most ten minutes of game
// time, and a line "(waiting: ...)" tells what it waits for, the day and both candidates' funds and voters.
// "Quit" (or the game's own Application.Quit) or the end of the input ends the program.
// The game's log (Debug.Log) goes to standard output, errors to standard error; the candidates' recorded actions are
// written as "[Day N] Name: Action ..." lines and the count's result as "[Election] ...". PARTY_ANIMALS_TRACE=1 also
// logs every signal the game dispatches.
using System;
using System.IO;
using System.Reflection;
using Game;
using UnityEngine;

namespace Host {
	public static class Program {
		// The longest step of game time one command may run (1/30 s frames): ten minutes.
		const int MaxFrames = 30 * 600;
		// Once the game asks for the player, a little more time for what is still moving (fades, tweens).
		const int AfterFrames = 30 * 2;

		// The signals by which the game asks the player for something: it waits for input after them.
		static readonly string[] WaitingSignals = {
			"OpenTitleScreen", "StartAiControl", "OpenStaffSalaryPanel", "OpenWeekendReport", "OpenEventWindow",
			"ElectionCountDone", "OpenMoralCompass",
		};

		// States in which a scene component waits for a button (component type, its state field, the state).
		static readonly string[] WaitingStates = { "ElectionView", "currentState", "ShowContinue" };

		static string waitingFor;

		static MainScene scene;

		public static int Main(string[] args) {
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "PartyAnimals", "Saves");
			Console.WriteLine("Building the main scene...");
			scene = MainScene.Build();
			foreach (string name in WaitingSignals) {
				string signal = name;
				SignalNamed(signal).AddListener(p => OnWaiting(signal, p));
			}
			if (Environment.GetEnvironmentVariable("PARTY_ANIMALS_TRACE") == "1") TraceSignals();
			HostLoop.Frame();
			Narrate();
			waitingFor = null;
			scene.OpenTitleScreen();
			Settle();
			Console.WriteLine("Ready. Type a signal name (RequestQuickPlay, EndTurnRequested...), a button as Type.Method, or Quit.");

			string line;
			while (!HostLoop.QuitRequested && (line = Console.ReadLine()) != null) {
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				waitingFor = null;
				if (line == "Quit") Application.Quit();
				else scene.Send(line);
				Settle();
			}
			Settle();
			Console.WriteLine("Bye.");
			HostLoop.Reset();
			return 0;
		}

		// The host's own short account of what the candidates do: each entry the game records in its game tracker
		// (actions, moves...), e.g. "[Day 2] Edna Eagle: Campaign Budget=1500 (funds 8500)".
		static void Narrate() {
			GameTrackerViewModel tracker = GameManager.Container.Resolve<GameTrackerViewModel>("GameTracker");
			tracker.GameEvents.CollectionChanged += args => {
				if (args.NewItems == null) return;
				foreach (GameEventViewModel e in args.NewItems) Console.WriteLine(Describe(e));
			};
			// The count's result, as the election view gives it to the newspaper.
			GameSignals.ELECTION_COUNT_DONE.AddListener(p => {
				CandidatesManagerViewModel candidates = scene.Get<CandidatesManagerView>().CandidatesManager;
				int votes1 = (int)p.GetParameter("Candidate1Votes"), votes2 = (int)p.GetParameter("Candidate2Votes");
				string result = votes1 == votes2 ? "a tie" : (votes1 > votes2 ? candidates.Candidate1.Name : candidates.Candidate2.Name) + " wins";
				Console.WriteLine("[Election] " + candidates.Candidate1.Name + " " + votes1 + " votes, " + candidates.Candidate2.Name + " " + votes2
					+ " votes of " + p.GetParameter("TotalVoters") + " voters: " + result);
			});
		}

		static string Describe(GameEventViewModel e) {
			CandidatesManagerViewModel candidates = scene.Get<CandidatesManagerView>().CandidatesManager;
			string who = "", what = "", day = "";
			CandidateViewModel candidate = null;
			foreach (PropertyViewModel p in e.Properties) {
				if (p.Key == "CandidateId") candidate = candidates.FindCandidate(p.Value);
				else if (p.Key == "Day") day = "Day " + p.Value;
				else if (p.Key == "ActionName") what = p.Value + what;
				else what += " " + p.Key + "=" + p.Value;
			}
			if (candidate != null) who = candidate.Name + ": ";
			return "[" + (day.Length > 0 ? day : Day()) + "] " + who + what.Trim() + (candidate == null ? "" : " (funds " + candidate.Money + ")");
		}

		static string Day() {
			CandidatesManagerView candidates = scene.Get<CandidatesManagerView>();
			CampaignManagerViewModel campaign = candidates == null || candidates.CandidatesManager == null ? null : candidates.CandidatesManager.CampaignManager;
			return campaign == null ? "" : "Day " + campaign.DayNumber;
		}

		// With PARTY_ANIMALS_TRACE=1 every signal the game dispatches is logged ("[signal] Name").
		static void TraceSignals() {
			foreach (FieldInfo f in typeof(GameSignals).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				Common.Signal.Signal s = f.GetValue(null) as Common.Signal.Signal;
				if (s != null) s.AddListener(p => Console.WriteLine("[signal] " + s.Name + (s.Name == Environment.GetEnvironmentVariable("PARTY_ANIMALS_TRACE_STACK") ? Environment.StackTrace : "")));
			}
		}

		static bool WaitingState() {
			for (int i = 0; i + 2 < WaitingStates.Length; i += 3) {
				Component c = scene.Get(WaitingStates[i]);
				FieldInfo f = c == null ? null : c.GetType().GetField(WaitingStates[i + 1], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null && WaitingStates[i + 2].Equals(f.GetValue(c))) {
					waitingFor = WaitingStates[i] + " " + WaitingStates[i + 2];
					return true;
				}
			}
			return false;
		}

		// Where the campaign stands: the day and whose turn it is (the turn sequence's state).
		static string Status() {
			CandidatesManagerView candidates = scene.Get<CandidatesManagerView>();
			CandidatesManagerViewModel model = candidates == null ? null : candidates.CandidatesManager;
			if (model == null || model.CurrentCandidate == null || model.CampaignManager == null) return "";
			Component turns = scene.Get("TurnSequenceManager");
			FieldInfo state = turns == null ? null : turns.GetType().GetField("currentState", BindingFlags.Instance | BindingFlags.NonPublic);
			return string.Format("; day {0} of {1}, {2}'s turn ({3}); {4}", model.CampaignManager.DayNumber, model.CampaignManager.TotalDays,
				model.CurrentCandidate.Name, state == null ? "" : state.GetValue(turns), Standing(model.Candidate1) + ", " + Standing(model.Candidate2));
		}

		// A candidate's funds and voters (reputation summed over the island's districts).
		static string Standing(CandidateViewModel candidate) {
			if (candidate == null) return "";
			int voters = 0;
			DistrictsManagerViewModel districts = candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager;
			int index = candidate.ParentCandidatesManager.GetCandidateIndex(candidate);
			foreach (DistrictViewModel d in districts.CurrentMapDistricts) voters += d.ReputationCollection[index].Value;
			return candidate.Name + " funds " + candidate.Money + " voters " + voters;
		}

		// Any of GameSignals' signals by its name (not only those the buttons may name).
		static Common.Signal.Signal SignalNamed(string name) {
			foreach (FieldInfo f in typeof(GameSignals).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				Common.Signal.Signal s = f.GetValue(null) as Common.Signal.Signal;
				if (s != null && s.Name == name) return s;
			}
			throw new ArgumentException("No signal named " + name);
		}

		// The AI's turn is not a wait: only a human candidate's turn is.
		static void OnWaiting(string signal, Common.Signal.ISignalParameters parameters) {
			if (signal == "StartAiControl") {
				// The turn sequence hands every turn to the AI handler; a human's turn waits for the player.
				CandidatesManagerView candidates = scene.Get<CandidatesManagerView>();
				CandidateViewModel candidate = candidates == null || candidates.CandidatesManager == null ? null : candidates.CandidatesManager.CurrentCandidate;
				if (candidate == null || candidate.IsAiControlled()) return;
				signal = "the player's turn";
			}
			waitingFor = signal;
		}

		// Runs frames until the game waits for the player (or quits), bounded; tells what it waits for.
		public static void Settle() {
			HostLoop.Frame();
			HostLoop.RunUntil(() => waitingFor != null || WaitingState() || HostLoop.QuitRequested, MaxFrames);
			if (HostLoop.QuitRequested) {
				HostLoop.Frames(2);
				return;
			}
			HostLoop.Frames(AfterFrames);
			Console.WriteLine("(waiting: " + (waitingFor ?? "nothing more within " + MaxFrames / 30 + " s of game time") + Status() + ")");
		}
	}
}
