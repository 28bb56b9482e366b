// The start program: plays the part of the Unity player for the game's main scene, headless.
//
//   dotnet run --project host [-- --add "Type field=value ..." --set "Type.field=value" ...]
//
// It builds the scene (MainScene.Build, with the developer's tools the arguments place in it: MainScene.Tools), opens the
// title screen (unless a QuickSetupView sets up the game itself), then reads standard input line by line:
//  - a signal name (GameSignals' names: "RequestQuickPlay", "EndTurnRequested", "WeekendReportClosed", "OpenElectionNews"...),
//    dispatched as the scene's buttons dispatch it (SignalDispatcher), optionally with string parameters "Name Key=Value"
//    (Key="a value with spaces"); an action's request ("RequestRally"...) is a click on its toggle in the actions panel,
//    "DistrictSelected DistrictId=ID" a click on that district of the map;
//  - "Type.Method" (or "Type[i].Method"): a click on the button that calls that public method of the scene's component
//    (e.g. "PayStaffSalaryView.ProceedPayment", "ElectionNewsView.OpenMainMenu"); where the scene has none, the method.
// A widget takes the input only while it is shown and not greyed out (else a line says so and nothing changes).
// And the objects and values a click, a slider or a text field gives (Input):
//  - a signal parameter named after a view model takes the object the value names: "SelectStaff StaffViewModel=2" (the
//    current candidate's staff number 2 as listed, or by name or id), a CandidateViewModel (1, 2 or a name), a DistrictViewModel
//    (its id or name), as the HUD portraits and map tokens give them;
//  - "Type.Method(arg, ...)" (or "Type[i].Method(...)"): a widget that calls a method with arguments, e.g. a patron's
//    toggle "GiftView.TogglePatronAt(1)", a + button's "PlatformSelectionView.IncrementPlatform(0)"; numbers, true/false,
//    enum names, text and the objects above;
//  - "Type.field=text" (or "Type[i].field=text"): the text field, slider or toggle the component holds (its field, a list's
//    entry "field[i]", a field's field "a.b") typed into (its edit then ended, as Enter does), dragged or set, e.g.
//    "SavePanelView.inputField=First", "CampaignView.budgetHandler.budgetSlider=1500", "CampaignView.concernToggles[1]=true".
// After each line the frames run until the game waits for the player (see WaitingSignals, WaitingState) or nothing has
// happened for a few seconds (a panel, a setup step), at most ten minutes of game time, and a line "(waiting: ...)" tells
// what it waits for, the day and both candidates' funds and voters; then what the player may name (Hints): on the
// player's turn their staff by number, at setup's end the districts, in the event window its choices, in the save and
// load panels the saves, an open tutorial's page.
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

		// The signals by which the game asks the player for something: it waits for input after them.
		static readonly Common.Signal.Signal[] WaitingSignals = {
			GameSignals.OPEN_TITLE_SCREEN, GameSignals.START_AI_CONTROL, GameSignals.OPEN_STAFF_SALARY_PANEL, GameSignals.OPEN_WEEKEND_REPORT,
			GameSignals.OPEN_EVENT_WINDOW, GameSignals.ELECTION_COUNT_DONE, GameSignals.OPEN_MORAL_COMPASS,
		};

		// States in which a scene component waits for a button (component type, its state field, the state).
		static readonly string[] WaitingStates = { "ElectionView", "currentState", "ShowContinue" };

		// Game time with no signal after which the game waits for the player all the same (a panel, a setup step): 5 s.
		const int IdleFrames = 30 * 5;

		static string waitingFor, waitedFor, toldTutorial;
		static bool playing;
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
				else if (line.StartsWith("Keys ")) UnityEngine.Input.Type(line.Substring(5).Split('+').Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k)).ToArray());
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
			for (int i = 0; i + 2 < WaitingStates.Length; i += 3) {
				if (WaitingStates[i + 2].Equals(State(WaitingStates[i], WaitingStates[i + 1]))) {
					waitingFor = WaitingStates[i] + " " + WaitingStates[i + 2];
					return true;
				}
			}
			return false;
		}

		// The turn sequence's states that wait for a human candidate: their turn, the salary panel, the weekend report.
		static string TurnWaiting() {
			string state = State("TurnSequenceManager", "currentState") as string;
			CandidateViewModel candidate = Current();
			if (state == null || candidate == null || !playing) return null;
			if (state == "WeekendReport") return "OpenWeekendReport";
			if (candidate.IsAiControlled()) return null;
			if (state.StartsWith("WaitForTurn") || state == "Candidate1Turn" || state == "Candidate2Turn") return "the player's turn";
			if (state.EndsWith("SalaryWait")) return "OpenStaffSalaryPanel";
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

		// Where the campaign stands: the day and whose turn it is (the turn sequence's state).
		static string Status() {
			CandidatesManagerViewModel model = Candidates();
			if (model == null || model.CurrentCandidate == null || model.CampaignManager == null) return "";
			return string.Format("; day {0} of {1}, {2}'s turn ({3}); {4}", model.CampaignManager.DayNumber, model.CampaignManager.TotalDays,
				model.CurrentCandidate.Name, State("TurnSequenceManager", "currentState"), Standing(model.Candidate1) + ", " + Standing(model.Candidate2));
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

		// Nothing has happened for IdleFrames: no signal, no step of the election count (its view's state; a district's
		// undecided voters are counted between two 2 s waits, more than IdleFrames in all with no signal).
		static bool Idle() {
			object step = State("ElectionView", "currentState");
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
			EventWindow window = scene.Get<EventWindow>();
			EventsSystemViewModel events = window == null ? null : window.EventsSystem;
			if (waitingFor == "OpenEventWindow" && events != null && events.CurrentEvent != null) {
				Console.WriteLine("  event " + events.CurrentEvent.EventId + ", choices (PickEventChoice ChoiceId=...): " + string.Join(", ",
					events.CurrentEvent.Choices.Select(c => c.ChoiceId + (c.Selectable ? "" : " (not now: " + c.Reason + ")"))));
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

		// "Look": the labels the screen shows now (the active Text, HyperText and tk2dTextMesh, empty ones left out), under a
		// heading for each object of a scene's root they sit in.
		public static void Look() {
			foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) {
				foreach (Transform panel in root) {
					string[] texts = panel.GetComponentsInChildren<Behaviour>().Where(b => b.enabled)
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
		// a hidden or greyed out widget or one under a tutorial's cover (a line says so), a name the scene doesn't have or
		// the game's error (logged).
		public static bool Type(MainScene scene, string line) {
			Program.scene = scene;
			if (scene.Covered(line)) return false;
			return Input(line) ?? scene.Send(line);
		}

		// A line that gives the game objects or values (see the top of the file); null if it is of the scene's own forms
		// (MainScene.Send). The game's errors are logged.
		static bool? Input(string line) {
			try {
				string[] words = MainScene.Words(line);
				// any of GameSignals' signals by its name (not only those the buttons may name)
				Common.Signal.Signal signal = MainScene.Signals().FirstOrDefault(s => s.Name == words[0]);
				if (signal != null) {
					// the scene's buttons' signals with text alone, and a click on a district, go through them (MainScene.Send)
					if ((GameSignals.HasSignal(words[0]) || signal == GameSignals.DISTRICT_SELECTED) && !words.Skip(1).Any(w => ViewModelType(w.Split('=')[0]) != null)) return null;
					// the current candidate's staff: a click on their HUD portrait (it switches the actions panel's toggles off first)
					object staff = signal == GameSignals.SELECT_STAFF && words.Length == 2 ? Named(typeof(StaffViewModel), words[1].Substring(words[1].IndexOf('=') + 1)) : null;
					foreach (StaffSelectButton portrait in UnityEngine.Object.FindObjectsOfType<StaffSelectButton>()) {
						if (staff != null && portrait.Staff == staff) return MainScene.Click((UnityEngine.UI.Selectable)MainScene.Member(portrait, "button"), line);
					}
					signal.ClearParameters();
					foreach (string w in words.Skip(1)) {
						int eq = w.IndexOf('=');
						string key = eq < 0 ? w : w.Substring(0, eq), value = eq < 0 ? "" : w.Substring(eq + 1);
						Type type = ViewModelType(key);
						signal.AddParameter(key, type == null ? value : Named(type, value));
					}
					signal.Dispatch();
					return true;
				}
				int paren = line.IndexOf('('), equals = line.IndexOf('=');
				if (paren > 0 && line.EndsWith(")") && (equals < 0 || paren < equals)) {
					int dot = line.LastIndexOf('.', paren);
					Component target = Target(line.Substring(0, dot));
					string[] args = line.Substring(paren + 1, line.Length - paren - 2).Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).ToArray();
					// a widget wired to call it so (a patron's toggle...), else the method called as a widget would
					UnityEngine.UI.Selectable widget = scene.Calling(target, line.Substring(dot + 1, paren - dot - 1) + "(" + string.Join(",", args) + ")");
					if (widget != null) return MainScene.Click(widget, line);
					MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
						.First(m => m.Name == line.Substring(dot + 1, paren - dot - 1) && m.GetParameters().Length == args.Length);
					method.Invoke(target, method.GetParameters().Select((p, i) => Value(p.ParameterType, args[i])).ToArray());
					return true;
				}
				if (equals > 0 && line.IndexOf('.') > 0 && line.IndexOf('.') < equals) {
					// only a text field, slider or toggle the component holds (its field, a list's entry, a field's field)
					int dot = line.IndexOf('.');
					Component target = Target(line.Substring(0, dot));
					string name = line.Substring(dot + 1, equals - dot - 1).Trim(), value = line.Substring(equals + 1).Trim();
					UnityEngine.UI.Selectable widget = MainScene.Member(target, name) as UnityEngine.UI.Selectable;
					if (widget is UnityEngine.UI.InputField || widget is UnityEngine.UI.Slider || widget is UnityEngine.UI.Toggle) return MainScene.Enter(widget, value, line);
					throw new ArgumentException(target.GetType().Name + " has no text field, slider or toggle " + name + " (e.g. inputField, budgetHandler.budgetSlider, concernToggles[1])");
				}
				return null;
			} catch (Exception e) {
				Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return false;
			}
		}

		// "Type" or "Type[i]": the (i-th, from 0) active component of the game's (or Unity's) type of that name.
		static Component Target(string typeName) {
			Component target = MainScene.Active(typeName);
			if (target == null) throw new ArgumentException("No active component " + typeName + " (a game's or Unity's component type; Type[i] the i-th from 0)");
			return target;
		}

		// The game's view-model type a parameter is named after (StaffViewModel...), or null.
		static Type ViewModelType(string name) {
			Type type = typeof(MainSceneManager).Assembly.GetType("Game." + name) ?? typeof(MainSceneManager).Assembly.GetType(name);
			return type != null && (type == typeof(StaffViewModel) || type == typeof(CandidateViewModel) || type == typeof(DistrictViewModel)) ? type : null;
		}

		// A typed argument from its text: numbers, true/false, enum names, text, or an object the value names.
		static object Value(Type type, string text) {
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text, true);
			if (typeof(IConvertible).IsAssignableFrom(type)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			return Named(type, text);
		}

		// The game object a click gives, by what the player sees: a staff of the current candidate by its number in the list
		// printed on their turn, or any candidate's staff by name (spaces left out or not) or id; a candidate by 1, 2 or name;
		// a district by id or name.
		static object Named(Type type, string text) {
			CandidatesManagerViewModel candidates = Candidates();
			Func<string, bool> names = name => name != null && (string.Equals(name, text, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(name.Replace(" ", ""), text.Replace(" ", ""), StringComparison.OrdinalIgnoreCase));
			object found = null;
			int number;
			if (type == typeof(StaffViewModel)) {
				List<StaffViewModel> own = candidates.CurrentCandidate.StaffList.ToList();
				found = int.TryParse(text, out number) && number >= 0 && number < own.Count ? own[number]
					: candidates.Candidates.SelectMany(c => c.StaffList).FirstOrDefault(s => names(s.Name) || s.Identifier == text);
			} else if (type == typeof(CandidateViewModel)) {
				found = text == "1" ? candidates.Candidate1 : text == "2" ? candidates.Candidate2 : candidates.Candidates.FirstOrDefault(c => names(c.Name));
			} else if (type == typeof(DistrictViewModel)) {
				found = Districts().CurrentMapDistricts.FirstOrDefault(d => d.Identifier == text || names(d.Name));
			}
			if (found == null) throw new ArgumentException("No " + type.Name + " named " + text);
			return found;
		}
	}
}
