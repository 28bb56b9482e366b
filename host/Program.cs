// The start program: plays the part of the Unity player for the game's main scene, headless.
//
//   dotnet run --project host [-- --add "Type field=value ..." --set "Type.field=value" ...]
//
// It builds the scene (MainScene.Build, with the developer's tools the arguments place in it: MainScene.Tools), opens the
// title screen (unless a QuickSetupView sets up the game itself), then reads standard input line by line, each what the
// player's pointer or keyboard gives on a widget of the scene (MainScene.Send and Input below):
//  - a signal name (GameSignals' names: "RequestQuickPlay", "EndTurnRequested", "OpenGameMenu"...): a click on the scene's
//    button that sends it (SignalDispatcher), or on the toggle that sends it when switched on or off (an action's request,
//    an info panel or overlay), or the modal message's choice ("DeleteLoad");
//  - "Type.Method", "Type.Method(1)" or "Type[i].Method": a click on the button that calls that method of the scene's
//    component (e.g. "PayStaffSalaryView.ProceedPayment", "GiftView.TogglePatronAt(1)");
//  - "Type.field=text" (or "Type[i].field=text"): the text field, slider or toggle the component holds (its field, a list's
//    entry "field[i]", a field's field "a.b") typed into (its edit then ended, as Enter does), dragged or set, e.g.
//    "SavePanelView.inputField=First", "CampaignView.budgetHandler.budgetSlider=1500", "CampaignView.concernToggles[1]=true";
//  - "SelectStaff StaffViewModel=2": the HUD portrait of the current candidate's staff number 2 as listed (or by name or
//    id); "PickEventChoice ChoiceId=ID" that choice's button in the event window; "DistrictSelected DistrictId=ID" and
//    "DistrictSelectedInWorld DistrictId=ID" a click on that district of the map, in a selection or outside one;
//  - "Hover LINE": the pointer moved onto the widget LINE names.
// A widget takes the input only while it is shown, not greyed out and not covered by a panel over it (else a line says so
// and nothing changes). The one signal typed without a widget is a developer tool's own, "ExecuteNonQuery Sql=...".
// After each line the frames run until the game waits for the player (see WaitingSignals, WaitingState) or nothing has
// happened for a few seconds (a panel, a setup step), at most ten minutes of game time, and a line "(waiting: ...)" tells
// what it waits for and, in a campaign, the day as the HUD shows it and both candidates' funds and voters; then what the
// player may name (Hints): on the player's turn their staff by number, at setup's end the districts, in the event window
// its choices, in the save and load panels the saves, an open tutorial's page.
// "Keys LeftShift+M": keys pressed together, the last released (the game tracker's dump).
// "Wait N": N seconds of game time run (a tool working over the frames); the OnGUI labels the tools show are written as
// "[GUI] text" when they change.
// "Look": the texts the screen shows now, the labels (Text, HyperText, tk2dTextMesh) on active objects, under a heading for
// the object of a scene's root each sits in ("[MainScene/CandidateInfoPanelView]"); no frames run.
// "Quit" (or the game's own Application.Quit) or the end of the input ends the program.
// The game's log (Debug.Log) goes to standard output, errors to standard error; the candidates' recorded actions are
// written as "[Day N] Name: Action ..." lines and the count's result as "[Election] ...". PARTY_ANIMALS_TRACE=1 also
// logs every signal the game dispatches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Game;
using UnityEngine;

namespace Host {
	public static class Program {
		// The longest step of game time one command may run (1/30 s frames): ten minutes.
		const int MaxFrames = 30 * 600;
		// Once the game asks for the player, a little more time for what is still moving (fades, tweens).
		const int AfterFrames = 30 * 2;

		// The signals by which the game asks the player for something: it waits for input after them (the count's opening:
		// its fast-forward toggle shows while the count goes on).
		static readonly Common.Signal.Signal[] WaitingSignals = {
			GameSignals.OPEN_TITLE_SCREEN, GameSignals.START_AI_CONTROL, GameSignals.OPEN_STAFF_SALARY_PANEL, GameSignals.OPEN_WEEKEND_REPORT,
			GameSignals.OPEN_EVENT_WINDOW, GameSignals.OPEN_ELECTION_PANEL, GameSignals.ELECTION_COUNT_DONE,
		};

		// States in which a scene component waits for a button (component type, its state field, the state).
		static readonly string[] WaitingStates = { "ElectionView", "currentState", "ShowContinue" };

		// Game time with no signal after which the game waits for the player all the same (a panel, a setup step): 5 s.
		const int IdleFrames = 30 * 5;

		static string waitingFor, waitedFor, toldTutorial;
		static bool playing;
		static int animating; // the staff animations going on (the player waits for their staff to finish acting)
		static int idleFrames;
		static object countStep;

		static MainScene scene;

		public static int Main(string[] args) {
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "PartyAnimals", "Saves");
			Console.WriteLine("Building the main scene...");
			try {
				scene = MainScene.Build(args);
			} catch (Exception e) when (e is ArgumentException || e is FormatException) { // the arguments
				Console.Error.WriteLine(e.Message);
				return 2;
			}
			foreach (Common.Signal.Signal signal in WaitingSignals) signal.AddListener(p => OnWaiting(signal.Name, p));
			// a campaign plays from its first turn to the title screen (the turn sequence keeps the last one's state meanwhile)
			GameSignals.START_AI_CONTROL.AddListener(p => playing = true);
			GameSignals.OPEN_TITLE_SCREEN.AddListener(p => playing = false);
			GameSignals.STAFF_ANIMATION_STARTED.AddListener(p => animating++);
			GameSignals.STAFF_ANIMATION_ENDED.AddListener(p => animating = Math.Max(0, animating - 1));
			if (Environment.GetEnvironmentVariable("PARTY_ANIMALS_TRACE") == "1") TraceSignals();
			foreach (Common.Signal.Signal s in MainScene.Signals()) s.AddListener(p => idleFrames = 0);
			GameSignals.GAME_SETUP_FINISHED.AddListener(p => Console.WriteLine("  districts (DistrictSelected DistrictId=...): " + string.Join(", ",
				Districts().CurrentMapDistricts.Select(d => d.Identifier + " " + d.Name + " (next to " + string.Join(" ", d.Neighbors) + ")"))));
			GameSignals.OPEN_SAVE_PANEL.AddListener(p => Saves());
			GameSignals.OPEN_LOAD_PANEL.AddListener(p => Saves());
			GameSignals.OPEN_EVENTS_MENU.AddListener(p => EventRows());
			HostLoop.Frame();
			Narrate();
			waitingFor = null;
			if (scene.Get("QuickSetupView") == null) scene.OpenTitleScreen();
			Settle();
			Console.WriteLine("Ready. Type a signal name (RequestQuickPlay, EndTurnRequested...), a button as Type.Method, or Quit.");

			string line;
			while (!HostLoop.QuitRequested && (line = Console.ReadLine()) != null) {
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				waitingFor = null;
				if (line == "Quit") Application.Quit();
				else if (line.StartsWith("Keys ")) {
					KeyCode key;
					string unknown = line.Substring(5).Split('+').FirstOrDefault(k => !Enum.TryParse(k, out key));
					if (unknown != null) MainScene.Says("Keys: no key named " + unknown + " (Unity's KeyCode names, e.g. LeftShift+M); nothing done.");
					else UnityEngine.Input.Type(line.Substring(5).Split('+').Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k)).ToArray());
				}
				else if (line == "Look") {
					Look(); // no frames run
					continue;
				} else if (line.StartsWith("Wait ")) {
					float seconds;
					if (!float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Debug.LogError("Wait N: N seconds of game time");
					HostLoop.Frames((int)(seconds * 30));
					Console.WriteLine("(waited " + seconds + " s" + Status() + ")");
					continue;
				} else Type(scene, line);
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
				CandidatesManagerViewModel candidates = Candidates();
				int votes1 = (int)p.GetParameter("Candidate1Votes"), votes2 = (int)p.GetParameter("Candidate2Votes");
				string result = votes1 == votes2 ? "a tie" : (votes1 > votes2 ? candidates.Candidate1.Name : candidates.Candidate2.Name) + " wins";
				Console.WriteLine("[Election] " + candidates.Candidate1.Name + " " + votes1 + " votes, " + candidates.Candidate2.Name + " " + votes2
					+ " votes of " + p.GetParameter("TotalVoters") + " voters: " + result);
			});
		}

		static string Describe(GameEventViewModel e) {
			CandidatesManagerViewModel candidates = Candidates();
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
			CandidatesManagerViewModel candidates = Candidates();
			return candidates == null || candidates.CampaignManager == null ? "" : "Day " + candidates.CampaignManager.DayNumber;
		}

		// With PARTY_ANIMALS_TRACE=1 every signal the game dispatches is logged ("[signal] Name").
		static void TraceSignals() {
			foreach (Common.Signal.Signal s in MainScene.Signals()) {
				s.AddListener(p => Console.WriteLine("[signal] " + s.Name + (s.Name == Environment.GetEnvironmentVariable("PARTY_ANIMALS_TRACE_STACK") ? Environment.StackTrace : "")));
			}
		}

		static bool WaitingState() {
			string turn = TurnWaiting();
			if (turn != null) {
				waitingFor = turn;
				return true;
			}
			// the moral compass waits for its main-menu button, shown once its verdict is counted
			GameObject compass = (GameObject)MainScene.Member(scene.Get("MoralCompassView"), "mainMenuButton");
			if (compass != null && compass.activeInHierarchy) {
				waitingFor = "MoralCompassView.OpenMainMenu";
				return true;
			}
			for (int i = 0; i + 2 < WaitingStates.Length; i += 3) {
				if (WaitingStates[i + 2].Equals(State(WaitingStates[i], WaitingStates[i + 1]))) {
					waitingFor = WaitingStates[i] + " " + WaitingStates[i + 2];
					return true;
				}
			}
			return false;
		}

		// The turn sequence's states that wait for a human candidate: their turn (once their staff has finished acting), the
		// salary panel, the weekend report.
		static string TurnWaiting() {
			string state = State("TurnSequenceManager", "currentState") as string;
			CandidateViewModel candidate = Current();
			if (state == null || candidate == null || !playing) return null;
			if (state == "WeekendReport") return "OpenWeekendReport";
			if (candidate.IsAiControlled()) return null;
			if (state.StartsWith("WaitForTurn") || state == "Candidate1Turn" || state == "Candidate2Turn") return animating > 0 ? null : "the player's turn";
			Component pay = (Component)MainScene.Member(scene.Get("PayStaffSalaryView"), "executeButton");
			if (state.EndsWith("Salary") && pay != null && pay.gameObject.activeInHierarchy) return "OpenStaffSalaryPanel"; // till it is paid
			return null;
		}

		// A scene component's state field (the turn sequence's, the election view's), or null.
		static object State(string componentType, string field) {
			Component c = scene.Get(componentType);
			FieldInfo f = c == null ? null : c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return f == null ? null : f.GetValue(c);
		}

		// The candidates' view model (null until the scene's view has it).
		static CandidatesManagerViewModel Candidates() {
			CandidatesManagerView candidates = scene.Get<CandidatesManagerView>();
			return candidates == null ? null : candidates.CandidatesManager;
		}

		static CandidateViewModel Current() {
			CandidatesManagerViewModel candidates = Candidates();
			return candidates == null ? null : candidates.CurrentCandidate;
		}

		static DistrictsManagerViewModel Districts() {
			return Candidates().ParentModelCenter.DistrictsManager;
		}

		// Where the campaign stands: the day as the HUD shows it (its day and days left; on election day, no day left, it keeps
		// the last day's: the campaign manager's DayNumber counts one past the last) and whose turn it is (the turn sequence's
		// state); nothing out of a campaign (before its first turn, back at the title).
		static string Status() {
			CandidatesManagerViewModel model = Candidates();
			if (!playing || model == null || model.CurrentCandidate == null || model.CampaignManager == null) return "";
			return string.Format("; {0} ({1}), {2}'s turn ({3}); {4}", ((UnityEngine.UI.Text)State("DayNightView", "dayText")).text,
				((UnityEngine.UI.Text)State("DayCountView", "turnCountLabel")).text, model.CurrentCandidate.Name, State("TurnSequenceManager", "currentState"),
				Standing(model.Candidate1) + ", " + Standing(model.Candidate2));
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

		// The AI's turn is not a wait: only a human candidate's turn is.
		static void OnWaiting(string signal, Common.Signal.ISignalParameters parameters) {
			if (signal == "StartAiControl") {
				// The turn sequence hands every turn to the AI handler; a human's turn waits for the player.
				CandidateViewModel candidate = Current();
				if (candidate == null || candidate.IsAiControlled()) return;
				signal = "the player's turn";
			}
			waitingFor = signal;
		}

		// Runs frames until the game waits for the player (or quits), bounded; tells what it waits for.
		public static void Settle() {
			HostLoop.Frame();
			idleFrames = 0;
			bool settled = HostLoop.RunUntil(() => waitingFor != null || WaitingState() || HostLoop.QuitRequested || Idle(), MaxFrames);
			if (HostLoop.QuitRequested) {
				HostLoop.Frames(2);
				return;
			}
			HostLoop.Frames(AfterFrames);
			if (waitingFor == null && settled) waitingFor = "the player (nothing moves)";
			Console.WriteLine("(waiting: " + (waitingFor ?? "nothing more within " + MaxFrames / 30 + " s of game time") + Status() + ")");
			Hints();
		}

		// Nothing has happened for IdleFrames: no signal, no step of the election count or the moral compass (their views'
		// states; a district's undecided voters are counted between two 2 s waits, more than IdleFrames in all with no
		// signal, and the compass counts its verdict up for some 10 s).
		static bool Idle() {
			object step = State("ElectionView", "currentState") + "/" + State("MoralCompassView", "currentState");
			if (!Equals(step, countStep)) idleFrames = 0;
			countStep = step;
			return idleFrames++ >= IdleFrames;
		}

		// What the player may name in the next line: their staff as their turn begins, the choices of the event window.
		static void Hints() {
			CandidateViewModel candidate = Current();
			if (waitingFor == "the player's turn" && waitedFor != waitingFor && candidate != null) {
				Console.WriteLine("  staff (SelectStaff StaffViewModel=N): " + string.Join(", ", candidate.StaffList.Select((s, i) =>
					i + " " + s.Name + " (" + s.Type + (s.Type == StaffType.Candidate ? ", unique action " + candidate.UniqueAction : "") + " in " + s.CurrentDistrict + ")")));
			}
			// the event window's choices while it shows them, else the HUD's event button: the day's event waits for its
			// answer (End Turn is greyed out till then)
			EventWindow window = scene.Get<EventWindow>();
			EventsSystemViewModel events = window == null ? null : window.EventsSystem;
			UnityEngine.UI.Selectable eventButton = (UnityEngine.UI.Selectable)MainScene.Member(scene.Get("EndTurnHandler"), "openEventButton");
			Component[] choices = UnityEngine.Object.FindObjectsOfType(MainScene.ComponentType("ChoiceDisplay")).Cast<Component>().Where(scene.Shown).ToArray();
			if (events != null && events.CurrentEvent != null && choices.Select(c => (UnityEngine.UI.Selectable)MainScene.Member(c, "selectChoiceButton")).Any(b => b.IsActive() && b.interactable)) {
				Console.WriteLine("  event " + events.CurrentEvent.EventId + ", choices (PickEventChoice ChoiceId=...): " + string.Join(", ",
					events.CurrentEvent.Choices.Select(c => c.ChoiceId + (c.Selectable ? "" : " (not now: " + c.Reason + ")"))));
			} else if (choices.Length > 0) {
				Console.WriteLine("  the event window shows the choice's result (MinimizeEventWindow closes it)");
			} else if (waitingFor == "the player's turn" && eventButton != null && eventButton.IsActive()) {
				Console.WriteLine("  the day's event waits for its answer (OpenEventWindow)");
			}
			string tutorial = MainScene.OpenTutorial();
			if (tutorial != null && tutorial != toldTutorial) Console.WriteLine("  tutorial (TutorialSetPanel.Next, TutorialSetPanel.Previous, CloseTutorial): " + tutorial);
			toldTutorial = tutorial;
			waitedFor = waitingFor;
		}

		// The events menu's rows (a developer's tool) as the list shows them: EventRowEntry[i].Load opens the i-th.
		static void EventRows() {
			Component row;
			for (int i = 0; (row = MainScene.Active("EventRowEntry[" + i + "]")) != null; i++) {
				Console.WriteLine("  EventRowEntry[" + i + "]: " + string.Join(" / ", row.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text)));
			}
		}

		// "Look": the labels the screen shows now (the active Text, HyperText and tk2dTextMesh on the screen whose view's panel
		// is open and not covered: MainScene.Shown; empty ones left out), under a heading for each object of a scene's root
		// they sit in.
		public static void Look() {
			foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) {
				foreach (Transform panel in root) {
					string[] texts = panel.GetComponentsInChildren<Behaviour>().Where(b => b.enabled && (b is UnityEngine.UI.Text || b is tk2dTextMesh) && scene.Shown(b))
						.Select(b => b is UnityEngine.UI.Text ? ((UnityEngine.UI.Text)b).text : b is tk2dTextMesh ? ((tk2dTextMesh)b).text : null)
						.Where(t => !string.IsNullOrWhiteSpace(t)).ToArray();
					if (texts.Length > 0) Console.WriteLine("  [" + root.name + "/" + panel.name + "]\n    " + string.Join("\n    ", texts.Select(t => t.Replace("\n", " / "))));
				}
			}
		}

		static void Saves() {
			List<string> names = new List<string>();
			for (int i = 0; i < PersistenceManagerController.SlotCount; i++) names.Add(PersistenceManagerController.GetName(i));
			Console.WriteLine("  saves (type the name: SavePanelView.inputField=NAME or LoadPanelView.inputField=NAME): " + (names.Count == 0 ? "none" : string.Join(", ", names)));
		}

		// ---- What the scene's widgets give besides a signal's strings and a parameterless click ----

		// A line of the player's input (see the top of the file), as the scene's widgets give it; false if nothing took it:
		// a hidden, greyed out or covered widget (a line says so), a name the scene doesn't have or the game's error (logged).
		public static bool Type(MainScene scene, string line) {
			Program.scene = scene;
			return Input(line) ?? scene.Send(line);
		}

		// A line that gives the game objects or values (see the top of the file); null if it is of the scene's own forms
		// (MainScene.Send). The game's errors are logged.
		static bool? Input(string line) {
			try {
				string[] words = MainScene.Words(line);
				string value = words.Length == 2 ? words[1].Substring(words[1].IndexOf('=') + 1) : null;
				if (words[0] == GameSignals.SELECT_STAFF.Name && value != null) {
					// the current candidate's staff: a click on their HUD portrait (it switches the actions panel's toggles off first)
					StaffViewModel staff = Staff(value);
					foreach (StaffSelectButton portrait in UnityEngine.Object.FindObjectsOfType<StaffSelectButton>()) {
						if (staff != null && portrait.Staff == staff) return scene.Click((UnityEngine.UI.Selectable)MainScene.Member(portrait, "button"), line);
					}
					return MainScene.Says("No portrait of " + value + " on the HUD now (the current candidate's staff); nothing done.");
				}
				if (words[0] == GameSignals.PICK_EVENT_CHOICE.Name && value != null) {
					// the event window's choice: a click on its button
					foreach (Component choice in UnityEngine.Object.FindObjectsOfType(MainScene.ComponentType("ChoiceDisplay"))) {
						EventChoiceViewModel model = MainScene.Member(choice, "choiceModel") as EventChoiceViewModel;
						if (model != null && model.ChoiceId == value) return scene.Click((UnityEngine.UI.Selectable)MainScene.Member(choice, "selectChoiceButton"), line);
					}
					return MainScene.Says("No choice " + value + " in an open event window; nothing done.");
				}
				// the pointer over a widget (named as a click names it)
				if (words[0] == "Hover" && words.Length > 1) return scene.Hover(line.Substring(6).Trim());
				// a click on a district of the map, outside a selection (its info panel)
				if (words[0] == GameSignals.DISTRICT_SELECTED_IN_WORLD.Name && value != null) return scene.SelectDistrictInWorld(value);
				if (words[0] == GameSignals.EXECUTE_NON_QUERY.Name) {
					// a developer tool's own signal (the database service's), which no widget and no game code sends
					Common.Signal.Signal signal = GameSignals.EXECUTE_NON_QUERY;
					signal.ClearParameters();
					foreach (string w in words.Skip(1)) signal.AddParameter(w.Substring(0, Math.Max(w.IndexOf('='), 0)), w.Substring(w.IndexOf('=') + 1));
					signal.Dispatch();
					return true;
				}
				int equals = line.IndexOf('='), paren = line.IndexOf('(');
				if (equals > 0 && line.IndexOf('.') > 0 && line.IndexOf('.') < equals && (paren < 0 || paren > equals)) {
					// only a text field, slider or toggle the component holds (its field, a list's entry, a field's field)
					int dot = line.IndexOf('.');
					Component target;
					string name = line.Substring(dot + 1, equals - dot - 1).Trim();
					UnityEngine.UI.Selectable widget = scene.Held(line.Substring(0, dot), name, out target) as UnityEngine.UI.Selectable;
					if (target == null) return MainScene.Says("No " + line.Substring(0, dot) + " shows now (a game's or Unity's component type; Type[i] the i-th from 0); nothing done.");
					if (widget is UnityEngine.UI.InputField || widget is UnityEngine.UI.Slider || widget is UnityEngine.UI.Toggle) return scene.Enter(widget, line.Substring(equals + 1).Trim(), line);
					return MainScene.Says(target.GetType().Name + " has no text field, slider or toggle " + name + " (e.g. inputField, budgetHandler.budgetSlider, concernToggles[1]); nothing done.");
				}
				return null;
			} catch (Exception e) {
				Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return false;
			}
		}

		// The staff a HUD portrait shows, by what the player sees: the current candidate's staff by their number in the list
		// printed on their turn, or a staff by name (spaces left out or not) or id; null if none.
		static StaffViewModel Staff(string text) {
			CandidateViewModel current = Current();
			int number;
			if (current == null) return null;
			if (int.TryParse(text, out number)) return number >= 0 && number < current.StaffList.Count ? current.StaffList[number] : null;
			return Candidates().Candidates.SelectMany(c => c.StaffList).FirstOrDefault(s => s.Identifier == text
				|| (s.Name != null && string.Equals(s.Name.Replace(" ", ""), text.Replace(" ", ""), StringComparison.OrdinalIgnoreCase)));
		}
	}
}
