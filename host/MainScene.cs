// The game's main scene, built in code: in Unity the scene file holds these objects, their components and the values of
// their serialized fields, and the engine creates them at load. Here Build() does it on the UnityEngine stand-in.
//
// How it is built: every object of the scene is made under one inactive root, its fields are set (the table in
// SetFields; private [SerializeField] fields by reflection), then the root is switched on, which sends Awake/OnEnable to
// all of them as Unity does at scene load; Start and the rest come with the frames (HostLoop).
// Fields the table leaves unset get what Unity's serializer would give: strings "", arrays and lists empty, plain
// [Serializable] classes a new instance; a field naming another scene object (a view, a manager) points at it; one naming
// a widget (Text, Button, Image, a child display...) gets a child object carrying it, as the scene's child objects do.
// Prefabs (loaded through Resources or Instantiate'd) are inactive objects outside the scene, registered by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common;
using Game;
using UnityEngine;

namespace Host {
	public sealed partial class MainScene {
		// The scene's root object, and the holder of the prefabs (inactive, outside the scene).
		public GameObject Root { get; private set; }
		public GameObject Prefabs { get; private set; }

		// The scene's components by type (the first one of each type), as scene references find them.
		readonly Dictionary<Type, Component> byType = new Dictionary<Type, Component>();
		readonly List<Component> sceneComponents = new List<Component>();
		readonly HashSet<Component> wired = new HashSet<Component>();

		static readonly Assembly GameAssembly = typeof(MainSceneManager).Assembly;
		const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// The scene component of that type (null if the scene has none).
		public T Get<T>() where T : class { return Find(typeof(T)) as T; }
		public Component Get(string typeName) { return Find(TypeOrNull(typeName)); }

		// ---- Input ----

		// The scene's title screen opening (the state the scene starts in).
		public void OpenTitleScreen() {
			GameSignals.OPEN_TITLE_SCREEN.Dispatch();
		}

		// A player's input, as the scene's widgets give it:
		//  - "SignalName": a click on the widget that sends that signal (SignalWidget: a button, a toggle switched on, or
		//    off for its Close... twin, the modal's choice); "DistrictSelected DistrictId=ID" a click on that district of
		//    the map (DistrictSelection);
		//  - "Type.Method", "Type.Method(1)" or "Type[i].Method": a click on the button that calls that method of the
		//    component (the (i-th, from 0) active one; without an index, the one whose button is shown).
		// The game's errors are logged; false if the line names no widget or its widget is hidden, greyed out or covered.
		public bool Send(string line) {
			try {
				string[] words = Words(line);
				if (words[0] == "DistrictSelected" && words.Length == 2 && words[1].StartsWith("DistrictId=")) return SelectDistrict(words[1].Substring(11));
				UnityEngine.UI.Selectable widget = Widget(line);
				if (widget == null) return false;
				UnityEngine.UI.Toggle toggle = widget as UnityEngine.UI.Toggle;
				Component dispatcher = toggle == null ? null : toggle.GetComponent(TypeNamed("Game.ToggleSignalDispatcher"));
				if (dispatcher != null && GameSignals.HasSignal(line) && toggle.isOn == ((string)Member(dispatcher, "signalOnTrue") == line)) {
					return Says(line + ": its toggle is " + (toggle.isOn ? "on" : "off") + " already; nothing done.");
				}
				return Click(widget, line);
			} catch (Exception e) {
				Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return false;
			}
		}

		// The widget a line names: the one that sends the signal (SignalWidget) or calls the method (Button); null, with
		// a line saying so, if there is none.
		UnityEngine.UI.Selectable Widget(string line) {
			if (GameSignals.HasSignal(line)) {
				UnityEngine.UI.Selectable widget = SignalWidget(line);
				if (widget == null) Says("No button sends " + line + " now; nothing done.");
				return widget;
			}
			UnityEngine.UI.Selectable button = Button(line);
			int dot = line.LastIndexOf('.', Math.Max(line.IndexOf('('), 0) > 0 ? line.IndexOf('(') : line.Length - 1);
			if (button == null && dot > 0 && (line.Substring(0, dot).EndsWith("]") || WidgetEvents.Contains(line.Substring(0, dot))) && ComponentType(line.Substring(0, dot).Split('[')[0]) != null && Active(line.Substring(0, dot)) == null) {
				Says("No " + line.Substring(0, dot) + " shows now; nothing done."); // a list's row past those shown, or none made yet (a notification's icon)
			} else if (button == null && dot > 0 && calls.Keys.Any(k => k.Item1.GetType().Name == line.Substring(0, dot).Split('[')[0] && k.Item2 == line.Substring(dot + 1))) {
				Says(line + " is hidden now; nothing done."); // none of the type's is shown
			} else if (button == null) {
				Debug.LogError("No signal or button named " + line + " (signals are the scene's buttons' GameSignals names, e.g. RequestQuickPlay; buttons Type.Method).");
			}
			return button;
		}

		// The pointer moved onto the widget a line names (as Send names it, or a component's field holding it: "Type.field",
		// an avatar, an icon): the objects it was over hear it leave, those it is over now hear it enter (Pointed: a
		// ChangePointerEventTrigger, a hover text's HoverTextEventTrigger); false, with a line, if it is hidden or covered.
		// A line tells the pointer it shows.
		public bool Hover(string line) {
			int dot = line.IndexOf('.');
			bool named = GameSignals.HasSignal(line) || Button(line) != null || dot < 0;
			Component owner;
			object held = named ? Widget(line) : Held(line.Substring(0, dot), line.Substring(dot + 1), out owner);
			Component widget = held as Component ?? (held as GameObject)?.transform;
			if (widget == null) return named ? false : Says("No " + line + " shows now; nothing done.");
			if (!widget.gameObject.activeInHierarchy || (CoveredBy(widget) == null && !Shown(widget))) return Says(line + " is hidden now; nothing done.");
			if (CoveredBy(widget) != null) return Says(line + " is covered by " + CoveredBy(widget) + " (shown over it); nothing done.");
			GameObject[] now = Pointed(widget).ToArray();
			PointerOn(widget);
			foreach (GameObject entered in now.Except(pointed)) {
				foreach (UnityEngine.EventSystems.IPointerEnterHandler enter in entered.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>()) enter.OnPointerEnter(new UnityEngine.EventSystems.PointerEventData());
			}
			pointed = now;
			Says("The pointer: " + (Cursor.Texture == null ? "none" : Cursor.Texture.name) + ".");
			return true;
		}

		// The pointer moved onto the widget (to hover or click it): the objects it was over and is not now hear it leave.
		void PointerOn(Component widget) {
			if (pointed.Length == 0) return;
			GameObject[] now = Pointed(widget).ToArray();
			foreach (GameObject left in pointed.Where(o => o != null).Except(now)) {
				foreach (UnityEngine.EventSystems.IPointerExitHandler exit in left.GetComponents<UnityEngine.EventSystems.IPointerExitHandler>()) exit.OnPointerExit(new UnityEngine.EventSystems.PointerEventData());
			}
			pointed = pointed.Intersect(now).ToArray();
		}

		GameObject[] pointed = new GameObject[0];
		readonly List<GameObject> hoverTexts = new List<GameObject>(); // the hover texts' objects (TextContext)

		// The objects the pointer is over on a widget: its own, and the displays holding it (in Unity the widget sits on
		// its display's object: an action's toggle on its StaffActionToggleDisplay, a patron's tab on its PatronTab).
		IEnumerable<GameObject> Pointed(Component widget) {
			yield return widget.gameObject;
			foreach (Component c in Root.GetComponentsInChildren<Component>(true).Where(c => c.GetType().Assembly == GameAssembly)) {
				if (SerializedFields(c.GetType(), typeof(MonoBehaviour)).Any(f => ReferenceEquals(f.GetValue(c), widget))) yield return c.gameObject;
			}
		}

		// A click on a district of the island's map: the districts take it while the map asks for one (the actions panel's
		// select-district indicator shows), and the district's widget sends it if the district is selectable.
		bool SelectDistrict(string id) {
			GameObject selecting = (GameObject)Member(Get("ActionsPanelHandler"), "selectDistrictIndicatorView");
			if (!selecting.activeInHierarchy) return Says("No district is asked for now (RequestMoveToken first); nothing done.");
			DistrictsManagerView districts = Get<DistrictsManagerView>();
			DistrictVisualElements district = districts == null || districts.DistrictsManager.FindDistrictInCurrentMap(id) == null ? null
				: Root.GetComponentsInChildren<DistrictVisualElements>().FirstOrDefault(d => d.DistrictId == id);
			if (district == null) {
				Debug.LogError("No district " + id + " on the island's map.");
				return false;
			}
			if (!district.Selectable) return Says(id + " is greyed out on the map; nothing done.");
			return Touch(district, id);
		}

		// A click on a district of the map outside a selection (DistrictWorldSelection: its info panel); an id the
		// island's map doesn't have is refused.
		public bool SelectDistrictInWorld(string id) {
			DistrictsManagerView districts = Get<DistrictsManagerView>();
			Component world = districts == null || districts.DistrictsManager.FindDistrictInCurrentMap(id) == null ? null
				: Root.GetComponentsInChildren<DistrictWorldSelection>(true).FirstOrDefault(w => ((DistrictVisualElements)Member(w, "districtVisual")).DistrictId == id);
			if (world == null) return Says("No district " + id + " on the island's map; nothing done.");
			return Touch(world, id);
		}

		// A touch on a world widget (BoundedTouchRoutines): false, with a line, if it is hidden, covered by a panel, or
		// its input layer takes no input now (a layer pushed over it: a dialog, the district selection, a fade).
		bool Touch(Component touchable, string what) {
			if (!touchable.gameObject.activeInHierarchy) return Says(what + " is hidden now; nothing done.");
			string cover = CoveredBy(touchable);
			if (cover != null) return Says(what + " is covered by " + cover + " (shown over it); nothing done.");
			if (touchable.GetComponents<InputProcessor>().Any(p => !p.enabled)) return Says(what + " takes no clicks now (a dialog or a selection is over the map); nothing done.");
			PointerOn(touchable);
			touchable.GetComponent<BoundedTouchRoutines>().NotifyTouchReleasedInside();
			return true;
		}

		// A line to the player; false (nothing done).
		public static bool Says(string line) {
			Console.WriteLine(line);
			return false;
		}

		// The widget whose event calls that member of the component ("Method", "Method(1)"), or null. A copy of a prefab
		// (a tool's row) gets its widgets' events as the scene's objects have theirs (SceneEvents).
		public UnityEngine.UI.Selectable Calling(Component target, string call) {
			if (!eventsWired.Contains(target)) SceneEvents(target.gameObject);
			UnityEngine.UI.Selectable widget;
			return calls.TryGetValue((target, call.Replace(" ", "")), out widget) ? widget : null;
		}

		readonly Dictionary<(Component, string), UnityEngine.UI.Selectable> calls = new Dictionary<(Component, string), UnityEngine.UI.Selectable>();
		readonly HashSet<Component> eventsWired = new HashSet<Component>();

		// The button that calls the method a line names ("Type.Method", "Type.Method(1)", "Type[i].Method"): the (i-th,
		// from 0) active component's, or without an index the shown one of the type's; null if none.
		UnityEngine.UI.Selectable Button(string line) {
			int paren = line.IndexOf('('), dot = line.LastIndexOf('.', paren < 0 ? line.Length - 1 : paren);
			Type type = dot <= 0 ? null : ComponentType(line.Substring(0, dot).Split('[')[0]);
			if (type == null) return null;
			IEnumerable<Component> targets = line.Substring(0, dot).EndsWith("]") ? new[] { Active(line.Substring(0, dot)) }
				: Root.GetComponentsInChildren<Component>(true).Where(type.IsInstanceOfType).Concat(UnityEngine.Object.FindObjectsOfType(type).Cast<Component>());
			UnityEngine.UI.Selectable found = null;
			foreach (Component target in targets) {
				UnityEngine.UI.Selectable widget = target == null ? null : Calling(target, line.Substring(dot + 1));
				if (widget != null && Reach(widget) > Reach(found)) found = widget;
			}
			return found;
		}

		// A click on a button or toggle, as the player's pointer gives it (it moves onto it: PointerOn): false, with a line
		// saying so, if it is hidden (its panel closed), greyed out or covered by a panel over it.
		public bool Click(UnityEngine.UI.Selectable widget, string what) {
			if (!Takes(widget, what)) return false;
			PointerOn(widget);
			((UnityEngine.EventSystems.IPointerClickHandler)widget).OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
			return true;
		}

		// Typing into a text field (its edit ended, as Enter does), dragging a slider or setting a toggle (the pointer on it):
		// the widget's events raised as the player's would; false, with a line, if it is hidden, greyed out or covered.
		public bool Enter(UnityEngine.UI.Selectable widget, string value, string what) {
			if (!Takes(widget, what)) return false;
			PointerOn(widget);
			UnityEngine.UI.InputField field = widget as UnityEngine.UI.InputField;
			float number;
			bool on;
			if (field != null) {
				field.text = value;
				field.onEndEdit.Invoke(field.text);
			} else if (widget is UnityEngine.UI.Slider) {
				if (!float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)) return Says(what + ": a slider takes a number; nothing done.");
				((UnityEngine.UI.Slider)widget).value = number;
			} else if (!bool.TryParse(value, out on)) return Says(what + ": a toggle takes true or false; nothing done.");
			else ((UnityEngine.UI.Toggle)widget).isOn = on;
			return true;
		}

		// Whether the widget takes the pointer now; if not, a line says why.
		bool Takes(UnityEngine.UI.Selectable widget, string what) {
			if (!widget.IsActive()) return Says(what + " is hidden now; nothing done.");
			if (!widget.interactable) return Says(what + " is greyed out; nothing done.");
			Component slide = Get("HudPanelOpenerBehaviour");
			if (slide != null && !(bool)Member(slide, "opened") && Under(widget.transform, ((Component)Member(slide, "displayRoot")).gameObject)) {
				return Says(what + " is out of view (the HUD slides away in the opponent's turn); nothing done.");
			}
			string cover = CoveredBy(widget);
			if (cover == "the tutorial") return Says("The tutorial covers the screen (TutorialSetPanel.Next, CloseTutorial); nothing done.");
			if (cover != null) return Says(what + " is covered by " + cover + " (shown over it); nothing done.");
			return true;
		}

		// "Type" or "Type[i]": the (i-th, from 0) active component of the game's (or the engine's) type of that name; null
		// if there is none. Those under one parent (a list's rows) count in the order it shows them (InListOrder).
		public static Component Active(string typeName) {
			int index = 0, bracket = typeName.IndexOf('[');
			if (bracket > 0 && typeName.EndsWith("]")) {
				if (!int.TryParse(typeName.Substring(bracket + 1, typeName.Length - bracket - 2), out index)) return null;
				typeName = typeName.Substring(0, bracket);
			}
			Type type = ComponentType(typeName);
			if (type == null) return null;
			Component[] active = InListOrder(UnityEngine.Object.FindObjectsOfType(type));
			return index >= 0 && index < active.Length ? active[index] : null;
		}

		// The components found (in the order they were made), those under one parent in the order of its children (as the
		// game orders a list's rows, GridContainer.Sort), in the places they hold among the others.
		static Component[] InListOrder(UnityEngine.Object[] found) {
			Component[] shown = found.Cast<Component>().ToArray();
			foreach (Transform parent in shown.Select(c => c.transform.parent).Where(p => p != null).Distinct().ToArray()) {
				int[] places = Enumerable.Range(0, shown.Length).Where(i => shown[i].transform.parent == parent).ToArray();
				Component[] siblings = parent.Cast<Transform>().SelectMany(child => places.Select(i => shown[i]).Where(c => c.transform == child)).ToArray();
				for (int i = 0; i < places.Length; i++) shown[places[i]] = siblings[i];
			}
			return shown;
		}

		// ---- Entry point ----

		// Builds the main scene and wakes it (Awake/OnEnable). Anything from an earlier Build is destroyed first and the
		// game's container is new. Run frames afterwards (HostLoop.Frame...) to start it. The start's arguments place a
		// developer's tools in it before it wakes (Tools).
		public static MainScene Build(params string[] args) {
			HostLoop.Reset();
			GameManager.Container = new GameContainer();
			MainScene scene = new MainScene();
			UnityEngine.SceneManagement.SceneManager.sceneLoaded += scene.TutorialSceneLoaded;
			UnityEngine.SceneManagement.SceneManager.sceneLoaded += scene.IslandSceneLoaded;
			scene.Make(args);
			return scene;
		}

		void Make(string[] args) {
			Root = new GameObject("MainScene");
			Root.SetActive(false);
			Prefabs = new GameObject("Prefabs");
			Prefabs.SetActive(false);

			AddObjects();
			AddPrefabs();
			SetFields();
			Tools(args);
			SetCounts(Root);
			SetCounts(Prefabs);
			for (int pass = 0; pass < 3; pass++) {
				AddPools(Root);
				AddCompanions(Root);
				AddCompanions(Prefabs);
				foreach (Component c in sceneComponents.ToArray()) Wire(c, 0);
				WireTree(Root);
				WireTree(Prefabs);
				SetCounts(Root);
				SetCounts(Prefabs);
			}
			AddCompanions(Root);
			AddCompanions(Prefabs);
			WireTree(Root);
			WireTree(Prefabs);
			SetTypeValues(Root);
			SetTypeValues(Prefabs);
			ShareViewModels();
			PanelToggles();
			PlaceInfoToggles();
			PlaceSignalButtons(Root);
			SceneEvents(Root);
			PlaceCovers();
			PlaceDisplays(Root);
			PlaceDisplays(Prefabs);

			Root.SetActive(true);
			// As Unity loads the scene, every object in it wakes, and starts at the first frame, those of the panels that start
			// closed too: their roots (the panel handlers close theirs as they wake, the views' own start closed) are held open
			// till then.
			List<GameObject> closed = new List<GameObject>();
			for (GameObject[] more = ClosedRoots(closed); more.Length > 0; more = ClosedRoots(closed)) {
				closed.AddRange(more);
				foreach (GameObject root in more) root.SetActive(true);
			}
			HostLoop.AfterNextStart(() => closed.ForEach(root => root.SetActive(false)));
		}

		GameObject[] ClosedRoots(List<GameObject> known) {
			IEnumerable<GameObject> roots = Root.GetComponentsInChildren<GuiPanelHandler>(true).Select(handler => (GameObject)Member(handler, "panelRoot"));
			for (int i = 0; i + 1 < OwnRoots.Length; i += 2) roots = roots.Concat(Owners(Root, OwnRoots[i]).Select(view => (GameObject)Member(view, OwnRoots[i + 1])).ToArray());
			return roots.Where(root => root != null && !root.activeSelf && !known.Contains(root)).Distinct().ToArray();
		}

		// ---- A developer's tools ----

		// The start's arguments, as a developer's scene holds the tools (the developer jobs):
		//  --add "Type field=value ...": an object carrying the component, its serialized fields set;
		//  --set "Type.field=value": a field of the scene's component of that type.
		// "a.b=value" sets b of the object field a points at (a new child carrying a's type if unset). A value is text (in
		// double quotes if it holds spaces), a number, true/false or an enum name; a list is comma-separated; an object
		// field takes the scene's component of the type named, else a new child carrying the types named
		// ("GridRow+EventRowEntry"), a prefab if the field holds one. The rest is wired as for the scene's own objects.
		void Tools(string[] args) {
			for (int i = 0; i < args.Length; i += 2) {
				if (i + 1 == args.Length || (args[i] != "--add" && args[i] != "--set")) {
					throw new ArgumentException("Unknown argument " + args[i] + " (--add \"Type field=value ...\" places a tool, --set \"Type.field=value\" sets a field of the scene's component)");
				}
				string[] words = args[i] == "--add" ? Words(args[i + 1]) : new[] { args[i + 1] };
				int dot = words[0].IndexOf('.');
				Component target = args[i] == "--add" ? Add(words[0], TypeOrNull(words[0])) : dot > 0 ? Get(words[0].Substring(0, dot)) : null;
				if (target == null) throw new ArgumentException("The scene has no component for " + words[0] + " (--set \"Type.field=value\")");
				if (args[i] == "--set") words = new[] { "", words[0].Substring(dot + 1) };
				foreach (string assignment in words.Skip(1)) SetPath(target, assignment);
			}
		}

		void SetPath(Component target, string assignment) {
			int eq = assignment.IndexOf('=');
			string[] path = assignment.Substring(0, Math.Max(eq, 0)).Split('.');
			for (int i = 0; i < path.Length; i++) {
				FieldInfo f = FieldNamed(target.GetType(), path[i]);
				if (f == null || eq < 0) throw new ArgumentException(target.GetType().Name + " has no field " + path[i] + " (field=value)");
				if (i + 1 == path.Length) {
					f.SetValue(target, Convert(Parsed(target, f.Name, f.FieldType, assignment.Substring(eq + 1)), f.FieldType));
				} else {
					if (IsNullObject(f.GetValue(target))) f.SetValue(target, NewChild(target.gameObject, path[i]).AddComponent(ConcreteType(f.FieldType)));
					target = (Component)f.GetValue(target);
				}
			}
		}

		object Parsed(Component owner, string field, Type type, string text) {
			Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
			if (element != null) return text.Split(',').Select(item => Parsed(owner, field, element, item.Trim())).ToList();
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text, true);
			if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
			string[] names = text.Split('+');
			Component inScene = names.Length == 1 ? Find(ComponentType(names[0])) : null;
			if (inScene != null) return inScene;
			GameObject carrier = NewChild(field.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 ? Prefabs : owner.gameObject, field);
			foreach (string name in names) {
				if (ComponentType(name) == null) throw new ArgumentException("No component type " + name);
				carrier.AddComponent(ComponentType(name));
			}
			return type == typeof(GameObject) ? (object)carrier : carrier.GetComponent(type);
		}

		// A line's words, split at spaces; a part in double quotes may hold spaces (Sql="INSERT INTO ..."), the quotes left out.
		public static string[] Words(string line) {
			List<string> words = new List<string>();
			System.Text.StringBuilder word = new System.Text.StringBuilder();
			bool quoted = false;
			foreach (char ch in line) {
				if (ch == '"') quoted = !quoted;
				else if (ch != ' ' || quoted) word.Append(ch);
				else if (word.Length > 0) {
					words.Add(word.ToString());
					word.Clear();
				}
			}
			if (word.Length > 0) words.Add(word.ToString());
			return words.ToArray();
		}

		// ---- The scene's objects ----

		// One object per component, named after it, in the scene's order: the scene manager first (its Awake registers
		// the controllers), then the data the others query in their Awake/Start, then the flow's managers and views.
		void AddObjects() {
			Add("MainSceneManager", typeof(MainSceneManager));

			// Static data and services
			Add("RandomNumberGenerator", typeof(RandomNumberGenerator));
			Add("TimeReferenceManager", typeof(TimeReferenceManager));
			Add("GameVariableSettings", typeof(GameVariableSettings));
			Add("DistrictsDataManager", typeof(DistrictsDataManager));
			Add("BonusesDataPool", TypeNamed("Game.BonusesDataPool"));
			Add("CandidateActionsPool", TypeNamed("Game.CandidateActionsPool"));
			Add("StaffStaticDataPool", TypeNamed("Game.StaffStaticDataPool"));
			Add("CharacterStaticDataPool", typeof(CharacterStaticDataPool));
			Add("DistrictStaticDataPool", TypeNamed("Game.DistrictStaticDataPool"));
			Add("DifficultyDataPool", TypeNamed("Game.DifficultyDataPool"));
			Add("StartingFundsDataPool", TypeNamed("Game.StartingFundsDataPool"));
			Add("OpponentTypeDataManager", TypeNamed("Game.OpponentTypeDataManager"));
			Add("NamesPool", typeof(NamesPool));
			Add("EventDataCenter", typeof(EventDataCenter));
			Add("EventDataQueryHandler", TypeNamed("Game.EventDataQueryHandler"));
			Add("CandidatesInitializer", typeof(CandidatesInitializer));
			Add("DatabaseCenter", TypeNamed("DatabaseCenter"));
			Add("QNetworkHandler", TypeNamed("QNetworkHandler")); // the Q-learning networks (before QTableHandler's Start asks for them)
			Add("QTableHandler", TypeNamed("QTableHandler")); // learns from every action while the game variables DatabaseEnabled and UpdateQTable say so
			SpritePools(DistrictIds());
			Add("GameTheme", "GameTheme");

			// The model (uFrame views holding the shared view models)
			Add("ModelCenter", typeof(ModelCenterView));
			Add("CandidatesManager", typeof(CandidatesManagerView));
			Add("DistrictsManager", typeof(DistrictsManagerView));
			Add("CampaignManager", typeof(CampaignManagerView));
			foreach (string name in SceneViews) Add(name, name);

			// The AI: the handler and one strategy per candidate
			GameObject ai = Add("AiHandlerView", typeof(AiHandlerView)).gameObject;
			Child(ai, "Candidate1Strategy", typeof(StandardStrategy));
			Child(ai, "Candidate2Strategy", typeof(StandardStrategy));

			foreach (string name in SceneBehaviours) Add(name, name);
			ActionPanels();

			// Panels opened and closed by their signals (the credits, the tutorial encyclopedia, and those holding a
			// component's widgets: the title screen, the setup steps, the salary panel, the load panel, the game menu, the
			// command points' question, the election and its newspaper, the moral compass, the event browser, the status of a
			// staff member who can't act...), the modal message, the Quit button's handler.
			foreach (string[] panel in new[] { new[] { "Credits", "OpenCredits", "CloseCredits" },
					new[] { "TutorialEncyclopedia", "OpenTutorialEncyclopediaScreen", "CloseTutorialEncyclopediaScreen" },
					new[] { "TitleScreenView", "OpenTitleScreen", "CloseTitleScreen" },
					new[] { "QuickPlaySettingsView", "OpenQuickPlaySettings", "CloseQuickPlaySettings" },
					new[] { "AchievementPanelView", "OpenAchievementsPanel", "CloseAchievementsPanel" },
					new[] { "LoadPanelView", "OpenLoadPanel", "CloseLoadPanel" },
					new[] { "HotseatMapSelectionSetupView", "OpenHotseatMapSelectionSetup", "CloseHotseatMapSelectionSetup", "StartNewTwoPlayerGame" },
					new[] { "MapSelectionView", "OpenMapSelectionSetup", "CloseMapSelectionSetup", "Tutorial.CandidateGenerationHQ" },
					new[] { "PlatformSelectionView", "OpenPlatformSelectionSetup", "ClosePlatformSelectionSetup", "Tutorial.CandidateGenerationPlatform" },
					new[] { "StaffSelectionView", "OpenStaffSelectionSetup", "CloseStaffSelectionSetup", "Tutorial.CandidateGenerationStaff" },
					new[] { "DifficultySettingsView", "OpenDifficultySetup", "CloseDifficultySetup", "Tutorial.Difficulty" },
					new[] { "PayStaffSalaryView", "OpenStaffSalaryPanel", "CloseStaffSalaryPanel", "Tutorial.Salary" },
					new[] { "UseCommandPointsHandler", "OpenUseCommandPointsPanel", "CloseUseCommandPointsPanel" },
					new[] { "MainInfoGridView", "OpenMainInfoGrid", "CloseMainInfoGrid", "Tutorial.DistrictGrid" },
					new[] { "GameMenuHandler", "OpenGameMenu", "CloseGameMenu" },
					new[] { "ElectionNewsView", "OpenElectionPanel", "CloseElectionPanel" },
					new[] { "MoralCompassView", "OpenMoralCompass", "CloseMoralCompass" },
					new[] { "EventsMenuView", "OpenEventsMenu", "CloseEventsMenu" },
					new[] { "StaffStatusPanel", "OpenStaffStatusPanel", "CloseStaffStatusPanel" } }) {
				Component handler = Add(panel[0] + "Panel", "SignalledGuiPanelHandler", "openSignal", panel[1], "closeSignal", panel[2]);
				if (TypeOrNull(panel[0]) != null) viewPanels[panel[0]] = handler;
				// its tutorial, sent as it opens, and a further signal that opens it (the title's two-player button opens the island step)
				SetField(handler, "postOpenSignals", panel.Skip(3).Where(s => s.StartsWith(TutorialScene)).ToArray());
				GameObject root = NewChild(handler.gameObject, "panelRoot");
				SetField(handler, "panelRoot", root);
				foreach (string open in panel.Skip(3).Where(s => !s.StartsWith(TutorialScene))) Add(panel[0] + "Panel", "SignalledGuiPanelHandler", "openSignal", open, "closeSignal", panel[2], "panelRoot", root);
			}
			viewPanels["ElectionView"] = viewPanels["ElectionNewsView"]; // the count's screen, under the newspaper
			Add("ModalMessagePanel", "ModalMessagePanelHandler");
			// The input layers the game adds its world widgets to (the event button, the staff tokens): a layer pushed over
			// them (a dialog, the district selection, a fade) takes their input.
			foreach (string layer in new[] { "WorldGui", "Staff" }) {
				Add(layer + "InputLayer", "InputLayer", "layerName", layer + "InputLayer",
					"addElementSignal", layer == "Staff" ? "AddStaffInputLayerElement" : "AddWorldGuiLayerElement",
					"removeElementSignal", layer == "Staff" ? "RemoveStaffInputLayerElement" : "RemoveWorldGuiLayerElement");
			}
			// The hover texts (TextContext), one per signal pair the widgets dispatch; the overlapping one closes when the
			// last opener has closed it.
			foreach (string kind in new[] { "", "Long", "Overlapping" }) {
				Component text = Add(kind + "HoverText", "Game.TextContext", "openSignal", "Open" + kind + "HoverText", "closeSignal", "Close" + kind + "HoverText",
					"closeByOpenCount", kind == "Overlapping");
				GameObject shown = NewChild(text.gameObject, "displayRoot");
				hoverTexts.Add(text.gameObject);
				SetField(text, "displayRoot", shown);
				SetField(text, "label", NewChild(shown, "label", typeof(Candlelight.UI.HyperText), 0)); // shown with it
			}
			// The mouse pointer and its cursors.
			Add("MousePointer", "Game.MousePointer", "pointers", new[] { "Normal", "Interactable" }.Select(id => Data(TypeNamed("Game.MousePointerData"), "id", id, "texture", Asset<Texture2D>(id))).ToList());
			Add("QuitApplicationHandler", "QuitApplicationHandler");
			Add("HudPanelOpener", "HudPanelOpenerBehaviour", "openSignal", "ShowHud", "closeSignal", "HideHud", "destination", new Vector3(0f, -200f, 0f)); // the HUD's slide
			Add("SteamData", "SteamData"); // answers GetSteamUserName
		}

		// Further views of the main scene (uFrame views: setup, flow, HUD, actions, notifications), each on its own object.
		static readonly string[] SceneViews = {
			// title and setup
			"TitleScreenView", "QuickPlayView", "QuickPlaySettingsView", "LoadSetupView", "LoadPanelView", "SavePanelView",
			"PersistenceManagerView", "TutorialTitleView", "TutorialSettingsViewViewBase", "TutorialManagerView", "CandidateSetupView", "CandidateSelectionSetupView",
			"HotseatMapSelectionSetupView", "MapSelectionView", "PlatformSelectionView", "StaffSelectionView", "DifficultySettingsView",
			"CampaignLengthSelectionView", "StartingFundsSelectionView", "FinalSetupView", "DistrictsManagerResolverView", "CandidatesSplashView",
			// the campaign
			"GameTrackerView", "DistrictSelectionManagerView", "StaffSelectionManagerView", "StaffSelectionManagerHudView",
			"ActionsPanelResponderView", "PayStaffSalaryView", "ReplaceStaffView", "WeekendReportView", "ReputationDecayManagerView", "DayCountView", "DayNightView",
			"CommandPointsView", "CurrentCandidateMoneyView", "MainHudCandidateAvatarView", "MainInfoHudView", "MainInfoGridView",
			"CandidateInfoPanelView", "DistrictInfoPanelView", "DistrictStrategyView", "StaffStrategyView",
			// the map overlays
			"PopulationOverlayManagerView", "UndecidedOverlayManagerView", "ConcernsOverlayManagerView", "FundsOverlayManagerView",
			"BonusOvelayManagerView", "PatronOverlayManagerView", "CommandRequirementsManagerView", "ReputationOverlayManagerView",
			"EventWindow", "LastDaySettingsView", "ElectionView", "ElectionNewsView", "MoralCompassView",
			"AchievementCenterView", "AchievementPanelView", "AchievementNotificationView", "SteamAchievementCenterView",
			// the staff actions (the player's panels) and the AI's receivers
			"CampaignView", "SortieView", "BribeView", "GiftView", "RaiseFundsView", "BlockadeView", "FabricateView", "TerrorizeView",
			"SettleView", "InvestigateView", "ExpelView", "ReportView", "PeoplePowerView", "InspireView", "DistractVotersView",
			"PowerInterruptionView", "DonView", "UseCommandPointsView",
			"AiMoveView", "AiHopView", "AiCampaignView", "AiSortieView", "AiBribeView", "AiGiftView", "AiRaiseFundsView", "AiBlockadeView",
			"AiFabricateView", "AiTerrorizeView", "AiSettleView", "AiInvestigateView", "AiExpelView", "AiReportView", "AiPeoplePowerView",
			"AiInspireView",
			// notifications
			"NotificationCenterView", "ScandalNotificationView", "DistrictAcquisitionNotificationView", "FundsDepletedNotificationView",
			"LeadingNotificationView", "PopularNotificationView", "InfluentialNotificationView", "CapturedNotificationView",
			"LostSupportNotificationView", "EnemyActionNotificationView", "OpponentEventNotificationView",
		};

		// Plain behaviours of the scene (handlers, managers), each on its own object.
		static readonly string[] SceneBehaviours = {
			// (the actions' resolvers' view after the actions panel: it greys the panel's toggles after what the panel did)
			"TurnSequenceManager", "FadeTransitionHandler", "TurnIntermissionHandler", "EndTurnHandler", "ActionsPanelHandler", "StaffActionsManagerView", "UseCommandPointsHandler",
			"ActionToggleButtonsHandler", "StaffStatusPanel", "DialogUiManager", "StandardEventRenderer", "EventOpenerButton",
			"ActionResultHandler", "EffectsManager", "CorruptionTurnManager", "CorruptionCameraHandler", "ElectionWorldTimeHandler",
			"ElectionEffectsHandler", "ElectionFireworks", "AchievementsElectionHandler", "AchievementsNotificationHandler",
			"AchievementsStaffHandler", "ReputationDecayScreen", "GameMenuHandler", "SoundEffectHandler", "BgmHandler",
			"StaffTokenAvatarManager", "CandidateSpriteAnimatorPool", "MainHudReputationHandler", "GameSetupBackgroundHandler",
			"CandidateSetupSplashHandler", "WorldCameraSetHandler",
			"DistrictOverlayUIManager", "DistrictRandomIntervalAnimator", "DistrictsWithConcernHighlighter",
			// the player's action panels with their own handler (Rally, Campaign, Bribe, Blockade)
			"CampaignActionPanelHandler", "SortieActionPanelHandler", "BribeActionPanelHandler", "BlockadeActionPanelHandler",
		};

		// The action panels opened by the generic handler (StaffActionPanelHandler): action, its view.
		static readonly string[] GenericActionPanels = {
			"Gift", "GiftView", "RaiseFunds", "RaiseFundsView", "Fabricate", "FabricateView", "Terrorize", "TerrorizeView", "Settle", "SettleView",
			"Expel", "ExpelView", "Investigate", "InvestigateView", "Don", "DonView", "PowerInterruption", "PowerInterruptionView",
			"DistractVoters", "DistractVotersView", "Report", "ReportView", "PeoplePower", "PeoplePowerView", "Inspire", "InspireView",
		};

		void ActionPanels() {
			for (int i = 0; i + 1 < GenericActionPanels.Length; i += 2) {
				string action = GenericActionPanels[i];
				Component handler = Add(action + "ActionPanelHandler", "StaffActionPanelHandler", "openSignal", "Open" + action + "ActionPanel",
					"closeSignal", "Close" + action + "ActionPanel", "cancelSignal", "Cancel" + action + "ActionPanel", "staffActionView", Get(GenericActionPanels[i + 1]));
				if (handler != null && GameSignals.HasSignal("Tutorial." + action)) SetField(handler, "tutorialSignal", "Tutorial." + action);
			}
		}

		// The scene's views share their view model by type: each is registered in the container under the element's
		// name (the view-model type without "ViewModel"), the name the game's code resolves it by ("GameTracker"...).
		// Not the actions' view models: the AI's receiver (Ai*View) and the player's panel of an action each have their own.
		void ShareViewModels() {
			ViewBase[] views = Root.GetComponentsInChildren<ViewBase>(true);
			HashSet<Type> actions = new HashSet<Type>();
			foreach (ViewBase c in views) {
				if (c.GetType().Name.StartsWith("Ai") && !(c is AiHandlerView)) actions.Add(c.ViewModelType);
			}
			foreach (ViewBase view in views) {
				if (actions.Contains(view.ViewModelType)) continue;
				view._ForceResolveViewModel = true;
				string name = view.ViewModelType.Name;
				view._resolveName = name.EndsWith("ViewModel") ? name.Substring(0, name.Length - "ViewModel".Length) : name;
			}
		}

		// ---- Prefabs ----

		// The prefabs the game loads by name (Resources.Load, uFrame's InstantiateView): name -> components.
		static readonly string[][] ResourcePrefabs = {
			new[] { "CandidateInvisibleView", "CandidateInvisibleView", "SwarmItem" },
			new[] { "StaffTokenView", "StaffTokenView", "SwarmItem", "FsmComponent", "WobbleScale", "InputLayerElement" },
			new[] { "DistrictIslandView", "DistrictIslandView", "SwarmItem" },
			new[] { "ScandalTokenViewTk2d", "ScandalTokenView", "SwarmItem" },
			new[] { "FundsTokenView", "FundsTokenView", "SwarmItem" },
			new[] { "DistrictBorderView", "DistrictBorderView", "SwarmItem" },
			new[] { "LastDayAction", "LastDayDistrictView", "SwarmItem" },
			new[] { "MainInfoGridRow", "MainInfoGridEntryView", "SwarmItem", "GridRow" },
			new[] { "ConcernsOverlayView", "ConcernsOverlayView", "SwarmItem" },
			new[] { "UndecidedOverlayView", "UndecidedOverlayView", "SwarmItem" },
			new[] { "PopulationOverlayView", "PopulationOverlayView", "SwarmItem" },
			new[] { "ReputationOverlayView", "ReputationOverlayView", "SwarmItem" },
			new[] { "FundsOverlayView", "FundsOverlayView", "SwarmItem" },
			new[] { "PatronOverlayView", "PatronOverlayView", "SwarmItem" },
			new[] { "BonusOverlayView", "BonusOverlayView", "SwarmItem" },
			new[] { "CommandRequirementView", "CommandRequirementView", "SwarmItem" },
			new[] { "SteamAchievementView", "SteamAchievementView", "SwarmItem" },
			// the notification centre's openers (NotificationCenterView)
			new[] { "ScandalNotificationOpener", "ScandalNotificationOpenerView", "SwarmItem" },
			new[] { "DistrictAcquisitionNotificationOpener", "DistrictAcquisitionNotificationOpenerView", "SwarmItem" },
			new[] { "FundsDepletedNotificationOpener", "FundsDepletedNotificationOpenerView", "SwarmItem" },
			new[] { "LeadingNotificationOpener", "LeadingNotificationOpenerView", "SwarmItem" },
			new[] { "PopularNotificationOpener", "PopularNotificationOpenerView", "SwarmItem" },
			new[] { "InfluentialNotificationOpener", "InfluentialNotificationOpenerView", "SwarmItem" },
			new[] { "CapturedNotificationOpener", "CapturedNotificationOpenerView", "SwarmItem" },
			new[] { "LostSupportNotificationOpener", "LostSupportNotificationOpenerView", "SwarmItem" },
			new[] { "AchievementNotificationOpener", "AchievementNotificationOpenerView", "SwarmItem" },
			new[] { "EnemyActionNotificationOpener", "EnemyActionNotificationOpenerView", "SwarmItem" },
			new[] { "OpponentEventNotificationOpener", "OpponentEventNotificationOpenerView", "SwarmItem" },
		};

		void AddPrefabs() {
			foreach (string[] prefab in ResourcePrefabs) Prefab(prefab[0], prefab.Skip(1).ToArray());
			// The staff tokens' avatars (Resources "Avatars/<avatar>"), one per avatar name of the staff data.
			foreach (string avatar in AvatarNames()) Prefab("Avatars/" + avatar, "StaffTokenAvatar").name = avatar;
			// The events' pictures (Resources "EventImages/<image>@2x").
			foreach (object[] e in Events) Resources.Register("EventImages/" + e[0] + "@2x", Asset<Sprite>((string)e[0]));
		}

		// An inactive object outside the scene carrying the components, loadable by name through Resources.
		GameObject Prefab(string path, params string[] componentTypeNames) {
			GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), typeof(RectTransform));
			go.transform.SetParent(Prefabs.transform, false);
			foreach (string typeName in componentTypeNames) {
				Type t = ComponentType(typeName);
				if (t == null) Debug.LogWarning("MainScene: no component type " + typeName + " for the prefab " + path + ".");
				else if (go.GetComponent(t) == null) go.AddComponent(t);
			}
			Resources.Register(path, go);
			return go;
		}

		// Values every component of a type has in the scene (widgets and displays, wherever they are): type, field, value.
		// A value given as a Func<object> is made anew for each component.
		static readonly object[] TypeValues = {
			"Game.EventRenderer", "rendererId", "Standard", "BlockadeActionPanelHandler", "tutorialSignal", "Tutorial.SpecialActions",
			"Game.DistrictStructure", "clipName", "Animate", "Game.DistrictStructure", "idleClipName", "Idle",
			// a staff token crosses to a neighbouring district (at most ~13 units apart on this map) in about two seconds, well
			// within the AI's 7 s wait for an action; slower moves end after the AI has gone on and it acts on an outdated plan
			"StaffTokenView", "moveVelocity", 6f,
			// the contextual tutorials are on from the start (quick play and the settings' toggle turn them off)
			"TutorialManagerViewBase", "_TutorialsEnabled", true,
			"Game.ImageCollectionColorSetter", "colorSets", (Func<object>)(() => new List<object> { ColorSet("FirstPlayer", new Color(0f, 0f, 1f, 1f)), ColorSet("SecondPlayer", Color.red) }),
			"Game.IconDisplay", "spriteQueryId", "GetSmallCharacterAvatarSprite", "Game.ImageSeriesDisplay", "spriteQueryId", "GetSmallCharacterAvatarSprite",
			"Game.GameMenuHandler", "languages", new[] { "English", "Español" }, // the order of Terms.xml's Language elements
			"Game.SoundEffectHandler", "entries", (Func<object>)(() => SoundSignals().Select(id => Data(TypeNamed("Game.SoundClipEntry"), "id", id, "clip", Asset<AudioClip>(id))).ToList()),
			"Game.SoundEffectHandler", "mappingEntries", (Func<object>)(() => SoundSignals().Select(id => Data(TypeNamed("Game.SignalMappedSoundEntry"), "signalName", id, "soundClipId", id)).ToList()),
		};

		void SetTypeValues(GameObject root) {
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) {
				for (int i = 0; i + 2 < TypeValues.Length; i += 3) {
					Type t = TypeOrNull((string)TypeValues[i]);
					if (t == null || !t.IsInstanceOfType(c)) continue;
					Func<object> make = TypeValues[i + 2] as Func<object>;
					SetField(c, (string)TypeValues[i + 1], make != null ? make() : TypeValues[i + 2]);
				}
				// A scroll view has its scrollbar.
				UnityEngine.UI.ScrollRect scroll = c as UnityEngine.UI.ScrollRect;
				if (scroll != null && scroll.verticalScrollbar == null) scroll.verticalScrollbar = NewChild(scroll.gameObject, "Scrollbar").AddComponent<UnityEngine.UI.Scrollbar>();
				// A text field shows its text in a label of its own.
				UnityEngine.UI.InputField field = c as UnityEngine.UI.InputField;
				if (field != null && field.textComponent == null) field.textComponent = NewChild(field.gameObject, "Text").AddComponent<UnityEngine.UI.Text>();
				// The music starts on the clean clip (a campaign starts clean), the ambient sound on a normal day's, playing as a
				// source that plays on awake does.
				if (c.GetType().Name == "MusicHandler") {
					AudioSource music = (AudioSource)Member(c, "musicSource");
					music.clip = (AudioClip)Member(c, "entries[0].clip");
					music.Play();
				}
				// Sprite animations: every animator's library holds the clips the game plays.
				tk2dSpriteAnimator animator = c as tk2dSpriteAnimator;
				if (animator != null && animator.Library == null) animator.Library = AnimationLibrary(animator.gameObject);
			}
		}

		// The sound effects: one clip for each sound signal the game (and its data: staff, districts) dispatches by name.
		static IEnumerable<string> SoundSignals() {
			string[] others = { "MoveTiny", "MoveMedium", "MoveBig", "PositiveEvent", "NegativeEvent", "FundsAdded", "FundsDeducted", "ScandalAdded", "TransitionWoosh", "RouletteWheel" };
			foreach (Common.Signal.Signal signal in Signals()) {
				if (!GameSignals.HasSignal(signal.Name)) continue;
				if (signal.Name.EndsWith("Sound") || signal.Name.EndsWith("Response") || others.Contains(signal.Name)) yield return signal.Name;
			}
		}

		static object ColorSet(string id, Color color) {
			return Data(TypeNamed("Game.ImageCollectionColorSetter+ColorSet"), "id", id, "color", color);
		}

		// The clips the game plays: the staff's (StaffAnimClip) and the map structures'.
		static readonly string[] AnimationClips = { "Action", "Animate", "Blockade", "Bribe", "Campaign", "Idle", "Move", "Rally", "Report", "Threaten", "Unselected" };

		static tk2dSpriteAnimation AnimationLibrary(GameObject owner) {
			tk2dSpriteAnimation library = owner.AddComponent<tk2dSpriteAnimation>();
			library.clips = AnimationClips.Select(n => new tk2dSpriteAnimationClip { name = n }).ToArray();
			return library;
		}

		// Components the game gets from the same object (GetComponent on itself): component type, the others it needs.
		static readonly string[] Companions = {
			"ActionsPanelHandler", "SignalIntegrityHandler",
			"AchievementNotificationOpenerView", "SwarmItem", "ActionNotificationView", "SwarmItem", "ActionResultView", "SwarmItem",
			"BlockadeActionResolverView", "StaffActionToggleDisplay", "BonusOverlayView", "SwarmItem",
			"BoundedMouseProcessor", "BoundedTouchRoutines InputProcessor", "BoundedTouchProcessor", "BoundedTouchRoutines InputProcessor",
			"BoundedTouchProcessor2D", "BoundedTouchRoutines InputProcessor", "BribeActionResolverView", "StaffActionToggleDisplay",
			"CampaignActionResolverView", "StaffActionToggleDisplay", "CampaignResultView", "SwarmItem", "CandidateDistrictConcernDisplay", "SwarmItem",
			"CandidateInvisibleView", "SwarmItem", "CandidateStatusResultView", "SwarmItem", "CapturedNotificationOpenerView", "SwarmItem",
			"ChangeSpriteOnBoundedTouch", "BoundedTouchRoutines", "CommandRequirementView", "SwarmItem", "ConcernsOverlayView", "SwarmItem",
			"DistrictAcquisitionNotificationOpenerView", "SwarmItem", "DistrictBorderView", "SwarmItem", "DistrictInfoPanelView", "SignalIntegrityHandler",
			"DistrictIslandView", "SwarmItem", "DistrictSelection", "BoundedTouchRoutines", "DistrictStatusResultView", "SwarmItem",
			"DistrictWorldSelection", "BoundedTouchRoutines", "DistrictsManagerView", "SignalIntegrityHandler",
			"EnemyActionNotificationOpenerView", "SwarmItem", "EventOpenerButton", "BoundedTouchRoutines InputLayerElement",
			"ExpelActionResolverView", "StaffActionToggleDisplay", "ExtraMoveActionResolverView", "StaffActionToggleDisplay",
			"FabricateActionResolverView", "StaffActionToggleDisplay", "FundsDepletedNotificationOpenerView", "SwarmItem", "FundsOverlayView", "SwarmItem",
			"FundsTokenView", "SwarmItem", "GameMenuHandler", "SignalIntegrityHandler", "GiftActionResolverView", "StaffActionToggleDisplay",
			"HoverTextEventTrigger", "HoverTextDispatcher", "HoverTextDispatcher", "HoverTextEventTrigger", "HudPanelOpenerBehaviour", "SignalIntegrityHandler",
			"InfluentialNotificationOpenerView", "SwarmItem", "InspireActionResolverView", "StaffActionToggleDisplay",
			"InvestigateActionResolverView", "StaffActionToggleDisplay", "KapitanRelationshipResultView", "SwarmItem",
			"LeadingNotificationOpenerView", "SwarmItem", "LostSupportNotificationOpenerView", "SwarmItem", "MainInfoGridEntryView", "GridRow SwarmItem",
			"MousePointer", "SignalIntegrityHandler", "MoveToDistrictOnRightClick", "BoundedTouchRoutines", "OpenActionsPanelOnTouch", "BoundedTouchRoutines",
			"OpponentEventNotificationOpenerView", "SwarmItem", "PatronOverlayView", "SwarmItem", "PenaltyView", "SwarmItem",
			"PeoplePowerActionResolverView", "StaffActionToggleDisplay", "PersistenceItemRow", "SwarmItem", "PopularNotificationOpenerView", "SwarmItem",
			"PopulationOverlayView", "SwarmItem", "RaiseFundsActionResolverView", "StaffActionToggleDisplay",
			"RallyActionResolverView", "StaffActionToggleDisplay", "ReportActionResolverView", "StaffActionToggleDisplay", "ReputationOverlayView", "SwarmItem",
			"ReputationResultDisplay", "SwarmItem", "ScandalNotificationOpenerView", "SwarmItem", "ScandalTokenDisplay", "WobbleScale",
			"ScandalTokenView", "SwarmItem", "SelectStaffOnTouch", "BoundedTouchRoutines", "SettleActionResolverView", "StaffActionToggleDisplay",
			"SortieResultView", "SwarmItem", "SoundEffectPlayer", "SwarmItem", "StaffActionToggleDisplay", "HoverTextDispatcher",
			"StaffSelectButton", "HighlightStaffEventTrigger", "StaffStatusResultView", "SwarmItem", "StaffTokenView", "FsmComponent WobbleScale",
			"SteamAchievementView", "SwarmItem", "TargettedStaffStatusResultView", "SwarmItem", "ThreatenActionResolverView", "StaffActionToggleDisplay",
			"ThreeBarReputationResultDisplay", "SwarmItem", "TimedRecycle", "SwarmItem", "UndecidedOverlayView", "SwarmItem",
		};

		// A field named so points at an object that also carries that component (goButton.GetComponent<HoverTextDispatcher>()).
		static readonly string[] FieldCompanions = {
			"goButton", "HoverTextDispatcher", "candidate1Bar", "LayoutElement", "candidate2Bar", "LayoutElement", "undecidedBar", "LayoutElement",
			"persistenceItem", "Toggle", "targetToggles", "IconDisplay",
		};

		void AddCompanions(GameObject root) {
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) {
				for (int i = 0; i + 1 < Companions.Length; i += 2) {
					if (c.GetType().Name != Companions[i]) continue;
					foreach (string name in Companions[i + 1].Split(' ')) {
						Type t = ComponentType(name);
						if (t != null && c.GetComponent(t) == null) c.gameObject.AddComponent(t);
					}
				}
				for (int i = 0; i + 1 < FieldCompanions.Length; i += 2) {
					FieldInfo f = FieldNamed(c.GetType(), FieldCompanions[i]);
					object value = f == null ? null : f.GetValue(c);
					Type t = ComponentType(FieldCompanions[i + 1]);
					foreach (Component target in value as Component[] ?? new[] { value as Component }) { // a field or each of a list's
						if (target != null && t != null && target.GetComponent(t) == null) target.gameObject.AddComponent(t);
					}
				}
			}
		}

		// The widgets' events the scene wires to its behaviours (persistent listeners): component type, its widget (a field,
		// a list's entry "field[i]", a field's field "a.b"; "" the widget on its own object, else a button of its own), the
		// member called: by a button's click, by a toggle's, slider's or input field's change with the new value, by an input
		// field's end of edit if it takes nothing; "Method(1)" with that argument, "Type.Method" that scene component's,
		// "field.Method" (a list's entry "field[i].Method") the component's field's (its button, as that one's own). The
		// toggles of one list are a group (one on at a time). The widgets of a panel's view sit under the panel's root
		// (PanelRoot): hidden while it is closed; one under it already stays (a row's button goes with its row).
		static readonly string[] WidgetEvents = {
			"StaffPaySalaryDisplay", "yesToggle", "WillPay", "StaffPaySalaryDisplay", "yesToggle", "PayStaffSalaryView.ToggleStaffToPay",
			"PayStaffSalaryView", "executeButton", "ProceedPayment",
			"SortieView", "concernToggles[0]", "set_ToggleConcern1", "SortieView", "concernToggles[1]", "set_ToggleConcern2",
			"StaffSelectButton", "button", "Select",
			"CampaignView", "concernToggles[0]", "set_ToggleConcern1", "CampaignView", "concernToggles[1]", "set_ToggleConcern2",
			"GiftView", "patronTabs[0].toggle", "TogglePatronAt(0)", "GiftView", "patronTabs[1].toggle", "TogglePatronAt(1)",
			"GiftView", "patronTabs[2].toggle", "TogglePatronAt(2)", "StaffActionBudgetHandler", "budgetSlider", "set_Budget",
			"OpponentStaffSelectionHandler", "targetToggles[0]", "SetSelectedTarget(0)", "OpponentStaffSelectionHandler", "targetToggles[1]", "SetSelectedTarget(1)",
			"OpponentStaffSelectionHandler", "targetToggles[2]", "SetSelectedTarget(2)", "OpponentStaffSelectionHandler", "targetToggles[3]", "SetSelectedTarget(3)",
			"CandidateSelectionSetupView", "nameField", "set_NameValue", "StaffTypeSelector", "nameField", "set_SelectedStaffName",
			"StaffTypeSelector", "nameField", "OnEndEditName",
			"GameMenuHandler", "musicVolumeSlider", "set_MusicVolume", "GameMenuHandler", "soundsVolumeSlider", "set_SoundsVolume",
			"GameMenuHandler", "masterVolumeSlider", "set_MasterVolume", "SliderSignalDispatcher", "", "set_Value",
			"ToggleSignalDispatcher", "", "set_ToggleValue",
			"PlatformSelectionView", "nextButton", "DoNext", "ElectionNewsView", "", "OpenMainMenu", "ChoiceDisplay", "selectChoiceButton", "SelectChoice",
			// the action panels' GO
			"CampaignView", "goButton", "ExecuteDoCampaign", "SortieView", "goButton", "ExecuteDoSortie", "BribeView", "goButton", "ExecuteDoBribe",
			"GiftView", "goButton", "ExecuteDoGift", "RaiseFundsView", "goButton", "ExecuteDoRaiseFunds", "BlockadeView", "goButton", "ExecuteDoBlockade",
			"FabricateView", "executeButton", "ExecuteDoFabricate", "TerrorizeView", "executeButton", "ExecuteDoTerrorize",
			"SettleView", "executeButton", "ExecuteDoSettle", "InvestigateView", "executeButton", "ExecuteDoInvestigate",
			"ExpelView", "executeButton", "ExecuteDoExpel", "ReportView", "goButton", "ExecuteDoReport", "PeoplePowerView", "goButton", "ExecuteDoPeoplePower",
			"InspireView", "goButton", "ExecuteDoInspire", "DistractVotersView", "goButton", "ExecuteDoDistractVoters",
			"PowerInterruptionView", "goButton", "ExecuteDoPowerInterruption",
			"TerrorizeView", "", "IncreaseBudget", "TerrorizeView", "", "DecreaseBudget", "BlockadeView", "", "IncreaseBudget", "BlockadeView", "", "DecreaseBudget",
			"PeoplePowerView", "", "DoNext", "PeoplePowerView", "", "DoPrevious",
			// the setup steps'
			"CandidateSelectionSetupView", "", "SelectNextCandidate", "CandidateSelectionSetupView", "", "SelectPreviousCandidate",
			"CandidateSelectionSetupView", "", "DoRandom", "CandidateSelectionSetupView", "nextButton", "DoNext", "CandidateSelectionSetupView", "", "DoPrevious",
			"CandidateSelectionSetupView", "traitNextButton", "bonusSelectors[0].SelectNextEntry", "CandidateSelectionSetupView", "traitPreviousButton", "bonusSelectors[0].SelectPreviousEntry",
			"CandidateSelectionSetupView", "flawNextButton", "bonusSelectors[1].SelectNextEntry", "CandidateSelectionSetupView", "flawPreviousButton", "bonusSelectors[1].SelectPreviousEntry",
			"CandidateSelectionSetupView", "actionNextButton", "actionSelector.SelectNextEntry", "CandidateSelectionSetupView", "actionPreviousButton", "actionSelector.SelectPreviousEntry",
			"MapSelectionView", "mapSelectionButtons[0]", "DoNextMap", "MapSelectionView", "mapSelectionButtons[1]", "DoPreviousMap",
			"MapSelectionView", "districtNext", "DoNextDistrict", "MapSelectionView", "districtPrev", "DoPreviousDistrict",
			"MapSelectionView", "", "DoRandom", "MapSelectionView", "nextButton", "DoNext", "MapSelectionView", "", "DoBack",
			"PlatformSelectionView", "", "IncrementPlatform(0)", "PlatformSelectionView", "", "DecrementPlatform(0)",
			"PlatformSelectionView", "", "IncrementPlatform(1)", "PlatformSelectionView", "", "DecrementPlatform(1)",
			"PlatformSelectionView", "", "DoRandom", "PlatformSelectionView", "", "DoBack",
			"ConcernSelector", "", "SelectNext", "ConcernSelector", "", "SelectPrevious",
			"StaffTypeSelector", "", "SelectNextStaff", "StaffTypeSelector", "", "SelectPreviousStaff", "StaffTypeSelector", "", "SelectRandomStaff",
			"StaffSelectionView", "", "DoRandom", "StaffSelectionView", "", "DoNext", "StaffSelectionView", "", "DoBack",
			"DifficultySettingsView", "", "SelectNextDifficulty", "DifficultySettingsView", "", "SelectPreviousDifficulty",
			"DifficultySettingsView", "", "SelectNextOpponentType", "DifficultySettingsView", "", "SelectPreviousOpponentType",
			"DifficultySettingsView", "", "DoPlay", "DifficultySettingsView", "", "DoBack",
			"StartingFundsSelectionView", "", "SelectNext", "StartingFundsSelectionView", "", "SelectPrevious",
			"CampaignLengthSelectionView", "", "SelectNext", "CampaignLengthSelectionView", "", "SelectPrevious",
			"HotseatMapSelectionSetupView", "", "SelectNextMap", "HotseatMapSelectionSetupView", "", "SelectPreviousMap",
			"HotseatMapSelectionSetupView", "", "Randomize", "HotseatMapSelectionSetupView", "", "GoToNextSetup",
			"HotseatMapSelectionSetupView", "", "OpenTitleScreen",
			"QuickPlaySettingsView", "", "SelectNextDifficulty", "QuickPlaySettingsView", "", "SelectPreviousDifficulty",
			"QuickPlaySettingsView", "", "SeletNextCampaignLength", "QuickPlaySettingsView", "", "SelectPreviousCampaignLength",
			"QuickPlaySettingsView", "", "SelectNextStartingFunds", "QuickPlaySettingsView", "", "SelectPreviousStartingFunds",
			// the panels'
			"ReplaceStaffView", "", "SelectStaff(0)", "ReplaceStaffView", "", "SelectStaff(1)", "ReplaceStaffView", "", "SelectStaff(2)",
			"ReplaceStaffView", "", "DoReplace", "SavePanelView", "", "DoSave", "LoadPanelView", "", "DoLoad", "LoadPanelView", "", "DoDelete",
			"ModalMessagePanelHandler", "", "SelectChoice1", "ModalMessagePanelHandler", "", "SelectChoice2",
			"GameMenuHandler", "", "NextLanguage", "GameMenuHandler", "", "PreviousLanguage", "GameMenuHandler", "inGameControls[0]", "OpenMainMenu",
			"MoralCompassView", "mainMenuButton", "OpenMainMenu", "LastDaySettingsView", "", "OnClickGo",
			"TutorialSetPanel", "nextButton", "Next", "TutorialSetPanel", "", "Previous",
			// the developer's event browser
			"EventsMenuView", "", "ApplyFilter", "EventRowEntry", "", "Load",
			// the notification centre's: a notification's icon opens its details, its dismiss button removes it
			"NotificationOpenerBehaviour", "", "Open", "NotificationOpenerBehaviour", "", "Remove",
		};

		// The actions panel's toggles (ActionsPanelHandler's fields, under its view, in its group: one on at a time, a click
		// on the one on switches it off): each requests its action when switched on and closes its panel when switched off
		// (ToggleSignalDispatcher), and the action's resolver view greys it (StaffActionsManagerView's field, its display's
		// toggle). Field ("" a toggle of its own), resolver, action.
		static readonly string[] ActionToggles = {
			"moveButton", "", "MoveToken", "raiseFundsButton", "raiseFunds", "RaiseFunds", "campaignButton", "rally", "Rally",
			"sortieButton", "campaign", "Campaign", "giftButton", "gift", "Gift", "bribeButton", "bribe", "Bribe", "blockadeButton", "blockade", "Blockade",
			"fabricateButton", "fabricate", "Fabricate", "terrorizeButton", "threaten", "Terrorize", "settleButton", "settle", "Settle",
			"expelButton", "expel", "Expel", "investigateButton", "investigate", "Investigate", "extraMoveButton", "extraMove", "ExtraMove",
			"reportButton", "report", "Report", "peoplePowerButton", "peoplePower", "PeoplePower", "inspireButton", "inspire", "Inspire",
			// the election day's actions: toggles the handler doesn't hold (their displays are the resolvers' view's)
			"", "distractVotersToggleDisplay", "DistractVoters", "", "powerInterruptionToggleDisplay", "PowerInterruption",
		};

		void PanelToggles() {
			Component panel = Get("ActionsPanelHandler"), resolvers = Get("StaffActionsManagerView"), gift = Get("GiftView");
			if (gift != null) SetField(gift, "defaultSelectedPatronToggle", Member(gift, "patronTabs[0].toggle"));
			if (panel == null || resolvers == null) return;
			UnityEngine.UI.ToggleGroup group = (UnityEngine.UI.ToggleGroup)Member(panel, "actionsToggleGroup");
			group.allowSwitchOff = true; // ActionToggleButtonsHandler switches them all off
			List<object> actions = new List<object>();
			for (int i = 0; i + 2 < ActionToggles.Length; i += 3) {
				UnityEngine.UI.Toggle toggle = ActionToggles[i].Length > 0 ? (UnityEngine.UI.Toggle)Member(panel, ActionToggles[i])
					: NewChild(panel.gameObject, ActionToggles[i + 2]).AddComponent<UnityEngine.UI.Toggle>();
				toggle.transform.SetParent(((GameObject)Member(panel, "view")).transform, false);
				toggle.group = group;
				// after the action the game switches it off (its panel closes)
				foreach (Common.Signal.Signal off in Signals()) {
					if (off.Name == "ToggleOff" + ActionToggles[i + 2]) off.AddListener(p => toggle.isOn = false);
				}
				string close = "Close" + ActionToggles[i + 2] + "ActionPanel";
				Component dispatcher = toggle.gameObject.AddComponent(TypeNamed("Game.ToggleSignalDispatcher"));
				SetField(dispatcher, "signalOnTrue", "Request" + ActionToggles[i + 2]);
				SetField(dispatcher, "signalOnFalse", GameSignals.HasSignal(close) ? close : "CloseDistrictSelection");
				if (ActionToggles[i + 1].Length == 0) continue;
				Component resolver = (Component)Member(resolvers, ActionToggles[i + 1]);
				StaffActionToggleDisplay display = resolver as StaffActionToggleDisplay ?? resolver.GetComponent<StaffActionToggleDisplay>();
				SetField(display, "toggle", toggle);
				SetField(display, "originalTextId", "ActionDescriptions/" + ActionToggles[i + 2].Replace("Terrorize", "Threaten") + "Description"); // its hover text
				if (ActionToggles[i].Length > 0) actions.Add(toggle);
			}
			SetField(panel, "actionButtons", actions);
			// A candidate's unique action shows that action's toggle; Investigate and Expel only a candidate has.
			foreach (object entry in (IList)Member(panel, "candidateActionButtons")) {
				string id = (string)Member(entry, "first");
				SetField(entry, "second", Member(panel, id == "Hop" ? "extraMoveButton" : char.ToLower(id[0]) + id.Substring(1) + "Button"));
			}
			SetField(panel, "candidateOnlyActions", new[] { Member(panel, "investigateButton"), Member(panel, "expelButton") });
		}

		void SceneEvents(GameObject root) {
			Dictionary<string, UnityEngine.UI.ToggleGroup> groups = new Dictionary<string, UnityEngine.UI.ToggleGroup>();
			Dictionary<GameObject, GameObject> panels = new Dictionary<GameObject, GameObject>(); // the panel showing an object (PanelRoot)
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) {
				GameObject above = null;
				if (!panels.ContainsKey(c.gameObject)) panels[c.gameObject] = c.transform.parent != null && panels.TryGetValue(c.transform.parent.gameObject, out above) ? above : null;
				above = panels[c.gameObject];
				if (!eventsWired.Add(c)) continue;
				// a view's own widgets and labels (objects of the engine's components alone; a list's too) sit under the panel
				// that shows it, and the labels of its selectors beside that panel (StepSelectors) under it too
				GameObject shownBy = c.GetType().Assembly == GameAssembly ? PanelRoot(c, true) : null;
				if (shownBy != null) panels[c.gameObject] = shownBy;
				bool beside = shownBy == null && StepSelectors.Contains(c.GetType().Name) && (shownBy = above) != null;
				foreach (FieldInfo f in shownBy == null ? new FieldInfo[0] : SerializedFields(c.GetType(), typeof(MonoBehaviour))) {
					foreach (Component own in f.GetValue(c) as Component[] ?? new[] { f.GetValue(c) as Component }) {
						if (own == null || own is Transform || own.gameObject == c.gameObject || Under(shownBy.transform, own.gameObject) || Under(own.transform, shownBy)) continue;
						if ((own is UnityEngine.UI.Selectable && !beside) || (own.transform.parent == c.transform && own.GetComponents<Component>().All(each => each.GetType().Assembly != GameAssembly))) {
							own.transform.SetParent(shownBy.transform, false);
						}
					}
				}
				for (int i = 0; i + 2 < WidgetEvents.Length; i += 3) {
					if (c.GetType().Name != WidgetEvents[i]) continue;
					string path = WidgetEvents[i + 1], call = WidgetEvents[i + 2];
					object member = path.Length > 0 ? Member(c, path) : c.GetComponent<UnityEngine.UI.Selectable>() ?? NewChild(c.gameObject, call).AddComponent<UnityEngine.UI.Button>();
					GameObject holder = member as GameObject; // a button's object
					UnityEngine.UI.Selectable widget = holder == null ? (UnityEngine.UI.Selectable)member
						: holder.GetComponent<UnityEngine.UI.Selectable>() ?? holder.AddComponent<UnityEngine.UI.Button>();
					GameObject panel = PanelRoot(c);
					if (panel != null && !Under(widget.transform, panel)) widget.transform.SetParent(panel.transform, false);
					if (widget is UnityEngine.UI.Toggle && path.Contains("[")) {
						string list = c.GetInstanceID() + path.Substring(0, path.IndexOf('['));
						if (!groups.ContainsKey(list)) groups[list] = c.gameObject.AddComponent<UnityEngine.UI.ToggleGroup>();
						((UnityEngine.UI.Toggle)widget).group = groups[list];
					}
					Listen(widget, c, call);
				}
			}
			// A view's selectors' buttons also tell the view which of them changed (SelectorLists).
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) {
				for (int i = 0; i + 2 < SelectorLists.Length; i += 3) {
					if (c.GetType().Name != SelectorLists[i]) continue;
					IList selectors = (IList)Member(c, SelectorLists[i + 1]);
					for (int n = 0; n < selectors.Count; n++) {
						foreach (KeyValuePair<(Component, string), UnityEngine.UI.Selectable> each in calls.ToArray()) {
							if (ReferenceEquals(each.Key.Item1, selectors[n]) && each.Value is UnityEngine.UI.Button) Listen(each.Value, c, SelectorLists[i + 2] + "(" + n + ")", false);
						}
					}
				}
			}
			// The buttons and toggles turn the pointer to the hand while it is over them.
			foreach (UnityEngine.UI.Selectable widget in root.GetComponentsInChildren<UnityEngine.UI.Selectable>(true)) {
				if ((widget is UnityEngine.UI.Button || widget is UnityEngine.UI.Toggle) && widget.GetComponent(TypeNamed("Game.ChangePointerEventTrigger")) == null) {
					widget.gameObject.AddComponent(TypeNamed("Game.ChangePointerEventTrigger"));
				}
			}
		}

		// The setup steps' selectors (each on an object of its own beside the step's panel): their labels show with the step.
		static readonly string[] StepSelectors = {
			"BonusSetSelector", "CandidateActionSelector", "ConcernSelector", "StaffTypeSelector", "StartingFundsSelectionView", "CampaignLengthSelectionView",
		};

		// The views whose selectors' buttons (in the list) also call the view's method with the selector's index: view,
		// list, method.
		static readonly string[] SelectorLists = {
			"StaffSelectionView", "staffSelectors", "OnSelectedStaffChanged", "PlatformSelectionView", "concernSelectors", "OnChangePlatform",
		};

		// The widget's event calls the component's member (see WidgetEvents).
		void Listen(UnityEngine.UI.Selectable widget, Component owner, string call, bool named = true) {
			int paren = call.IndexOf('('), dot = call.IndexOf('.');
			Component held = dot < 0 ? null : Member(owner, call.Substring(0, dot)) as Component; // "field.Method": the owner's field's
			Component c = dot < 0 ? owner : held ?? Get(call.Substring(0, dot));
			string name = paren < 0 ? call.Substring(dot + 1) : call.Substring(dot + 1, paren - dot - 1);
			MethodInfo method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(m => m.Name == name && m.GetParameters().Length < 2);
			object[] given = paren < 0 ? null : new object[] { int.Parse(call.Substring(paren + 1, call.Length - paren - 2)) };
			Action<object> run = value => method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, given ?? (method.GetParameters().Length == 0 ? null : new[] { value }), null);
			if (named) calls[held != null ? (held, call.Substring(dot + 1)) : (owner, call)] = widget;
			if (widget is UnityEngine.UI.Button) ((UnityEngine.UI.Button)widget).onClick.AddListener(() => run(null));
			else if (widget is UnityEngine.UI.Toggle) ((UnityEngine.UI.Toggle)widget).onValueChanged.AddListener(v => run(v));
			else if (widget is UnityEngine.UI.Slider) ((UnityEngine.UI.Slider)widget).onValueChanged.AddListener(v => run(v));
			else if (method.GetParameters().Length == 0) ((UnityEngine.UI.InputField)widget).onEndEdit.AddListener(v => run(v));
			else ((UnityEngine.UI.InputField)widget).onValueChanged.AddListener(v => run(v));
		}

		// What a field path of an object holds ("field", "field[i]", "a.b"), private fields included; null if it has none.
		public static object Member(object owner, string path) {
			foreach (string part in path.Split('.')) {
				string[] field = part.Split('[', ']');
				FieldInfo f = owner == null ? null : FieldNamed(owner.GetType(), field[0]);
				owner = f == null ? null : f.GetValue(owner);
				int n;
				if (field.Length > 1 && owner != null) owner = int.TryParse(field[1], out n) && n >= 0 && n < ((IList)owner).Count ? ((IList)owner)[n] : null; // none past the list's ends
			}
			return owner;
		}

		// The root of the panel that shows the component (or an object above it, unless own): a panel handler (GuiPanelHandler) holding
		// it in a field, the one placed for its view (AddObjects), a panel handler's own, the root a view shows and hides
		// itself (OwnRoots), or for the candidate step the setup view's (shown for the one-player game's first step and
		// each candidate's first in two); null if none.
		GameObject PanelRoot(Component c, bool own = false) {
			GuiPanelHandler[] handlers = Root.GetComponentsInChildren<GuiPanelHandler>(true);
			for (Transform t = c.transform; t != null && (!own || t == c.transform); t = t.parent) {
				foreach (Component each in t.GetComponents<Component>()) {
					Component placed;
					if (viewPanels.TryGetValue(each.GetType().Name, out placed)) return (GameObject)Member(placed, "panelRoot");
					if (each.GetType().Name == "CandidateSelectionSetupView") return (GameObject)Member(Get("CandidateSetupView"), "viewRoot");
					if (each is GuiPanelHandler) return (GameObject)Member(each, "panelRoot");
					for (int i = 0; i + 1 < OwnRoots.Length; i += 2) {
						if (each.GetType().Name == OwnRoots[i]) return (GameObject)Member(each, OwnRoots[i + 1]);
					}
					foreach (GuiPanelHandler handler in handlers) {
						foreach (FieldInfo f in SerializedFields(handler.GetType(), typeof(MonoBehaviour))) {
							if (ReferenceEquals(f.GetValue(handler), each)) return (GameObject)Member(handler, "panelRoot");
						}
					}
				}
			}
			return null;
		}

		// The views that show and hide a root of their own: view, the field holding it (the scene holds the panels closed).
		static readonly string[] OwnRoots = {
			"SavePanelView", "root", "ReplaceStaffView", "root", "WeekendReportView", "root", "MainInfoHudView", "viewRoots[0]",
			"CandidateSetupView", "background", "CandidateInfoPanelView", "rootView", "DistrictInfoPanelView", "rootView",
			"StandardEventRenderer", "root", "CandidatesSplashView", "rootDisplay", "TitleScreenView", "inputCover",
			// the notification centre's details windows (NotificationWindowBehaviour's)
			"ScandalNotificationView", "behaviour.windowRoot", "DistrictAcquisitionNotificationView", "behaviour.windowRoot",
			"FundsDepletedNotificationView", "behaviour.windowRoot", "LeadingNotificationView", "behaviour.windowRoot",
			"PopularNotificationView", "behaviour.windowRoot", "InfluentialNotificationView", "behaviour.windowRoot",
			"CapturedNotificationView", "behaviour.windowRoot", "LostSupportNotificationView", "behaviour.windowRoot",
			"AchievementNotificationView", "behaviour.windowRoot", "EnemyActionNotificationView", "behaviour.windowRoot",
			"OpponentEventNotificationView", "behaviour.windowRoot",
		};

		readonly Dictionary<string, Component> viewPanels = new Dictionary<string, Component>();

		// Displays shown inside a root the game shows and hides: the turn intermission's cards (each display in its card's
		// graphic), and the district overlays' figures and the count's district bars (each hides through its rootView).
		void PlaceDisplays(GameObject root) {
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) {
				if (c.GetType().Name == "TurnIntermissionHandler") {
					IList displays = (IList)Member(c, "displays");
					for (int i = 0; i < displays.Count; i++) ((Component)displays[i]).transform.SetParent((Transform)Member(c, "intermissions[" + i + "].graphicRoot"), false);
				}
				// the newspaper slides in and out whole (ElectionNewsView moves its displayRoot): the paper in its panel, what
				// the view shows on it (its labels too, placed in the panel)
				if (c.GetType().Name == "ElectionNewsView") {
					Transform paper = (Transform)Member(c, "displayRoot"), panel = PanelRoot(c).transform;
					paper.SetParent(panel, false);
					List<Transform> onPaper = c.transform.Cast<Transform>().ToList();
					foreach (FieldInfo f in SerializedFields(c.GetType(), typeof(MonoBehaviour))) {
						foreach (Component own in f.GetValue(c) as Component[] ?? new[] { f.GetValue(c) as Component }) {
							if (own != null && own.transform != paper && own.transform.parent == panel) onPaper.Add(own.transform);
						}
					}
					onPaper.ForEach(t => t.SetParent(paper, false));
				}
				GameObject shown = c.GetType().Name.EndsWith("OverlayView") || c.GetType().Name == "CommandRequirementView" || c.GetType().Name == "DistrictVoteCountingDisplay" ? Member(c, "rootView") as GameObject : null;
				foreach (FieldInfo f in shown == null ? new FieldInfo[0] : SerializedFields(c.GetType(), typeof(MonoBehaviour))) {
					Component own = f.GetValue(c) as Component;
					if (own != null && own.transform.parent == c.transform) own.transform.SetParent(shown.transform, false);
				}
			}
		}

		// ---- The island map's objects ----

		// The map scene's objects, one set per district: its visual elements (where tokens, scandals and events stand)
		// with their manager, which answers the game's GetDistrictVisualElement query. The island's map scene is loaded
		// additively at the final setup; its objects are kept here in the main scene from the start.
		void MapElements(string[] districts) {
			Component manager = Add("DistrictVisualElementsManager", "DistrictVisualElementsManager");
			if (manager == null) return;
			List<object> elements = new List<object>();
			for (int i = 0; i < districts.Length; i++) {
				Component e = Child(manager.gameObject, districts[i], TypeNamed("DistrictVisualElements"));
				Attach(e.gameObject, TypeNamed("DistrictSelection"));
				SetField(Child(e.gameObject, "RightClick", TypeNamed("Game.MoveToDistrictOnRightClick")), "districtVisual", e); // the right button's
				// a click on the district in the world (its info panel), in the world's input layer
				Component world = Child(e.gameObject, "WorldSelection", TypeNamed("Game.DistrictWorldSelection"));
				SetField(world, "districtVisual", e);
				Attach(world.gameObject, typeof(InputProcessor));
				worldElements.Add(Attach(world.gameObject, typeof(InputLayerElement)));
				e.transform.localPosition = new Vector3(i % 4 * 4f, i / 4 * 4f, 0f);
				SetField(e, "districtId", districts[i]);
				SetField(e, "texturedSpriteName", districts[i] + "Textured");
				SetField(e, "colorOnlySpriteName", districts[i] + "ColorOnly");
				Many(e, "tokenSlotTransforms", 8);
				Many(e, "scandalSlots", 4);
				elements.Add(e);
			}
			SetField(manager, "elements", elements);
			Set("InputLayer", "elements", worldElements);
		}

		readonly List<object> worldElements = new List<object>();

		// Each island's weather (its map scene's MapEnvironmentEffect signals it): the four seasons' islands', and the same
		// for the island each one's president unlocks (the districts files' achievementName).
		static readonly string[] IslandWeather = {
			"SummerIsland", "PlayRaining", "SouthIsland", "PlayRaining", "SpringIsland", "PlaySakuraLeaves", "EastIsland", "PlaySakuraLeaves",
			"AutumnIsland", "PlayAutumnLeaves", "WestIsland", "PlayAutumnLeaves", "WinterIsland", "PlaySnowing", "NorthIsland", "PlaySnowing",
		};

		// When the game loads an island's map scene (FinalSetupView), its weather effect is built under a root object of the
		// island's name (the unload destroys it): on each day's change it plays the island's weather or a normal day, and
		// sends the ambient sound's signal.
		void IslandSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode) {
			int i = Array.IndexOf(IslandWeather, scene.name);
			if (i < 0 || i % 2 != 0) return;
			GameObject root = new GameObject(scene.name);
			root.SetActive(false);
			Component effect = NewChild(root, "MapEnvironmentEffect").AddComponent(TypeNamed("Game.MapEnvironmentEffect"));
			SetField(effect, "effect", NewChild(effect.gameObject, "Effect").AddComponent<ParticleSystem>());
			SetField(effect, "effectAmbientSignalName", IslandWeather[i + 1]);
			root.SetActive(true);
		}

		// ---- Prefab pools ----

		// The prefab pools (PrefabManager) of the scene: owner type, field, then the prefabs by name with their components
		// ("Name" carries the component of that name; "Name:A B" carries A and B). Every pooled prefab is a SwarmItem.
		static readonly string[][] Pools = {
			new[] { "ActionResultHandler", "pool", "ActionResultView", "ReputationResultDisplay", "CampaignResultView", "KapitanRelationshipResultView",
				"StaffStatusResultView", "CandidateScandalsStatusResultView:StaffStatusResultView", "TargettedStaffStatusResultView", "CandidateStatusResultView",
				"DistrictStatusResultView", "FundsResultView:FundsResultView TimedRecycle", "LogisticsResultView:LogisticsResultDisplay TimedRecycle",
				"ScandalStatusView:ScandalStatusView TimedRecycle" }, // (the last three put back by a TimedRecycle on them: their timedRecycle)
			new[] { "ReputationDecayScreen", "pool", "ThreeBarReputationResultDisplay" },
			new[] { "EffectsManager", "effectPool", "BribeCoins:TimedRecycle ParticleSystem", "Megaphones:TimedRecycle ParticleSystem", "GiftHearts:TimedRecycle ParticleSystem",
				"RaiseFundsBills:TimedRecycle ParticleSystem", "BlockadeSmoke:TimedRecycle ParticleSystem", "FabricateSpeech:TimedRecycle ParticleSystem",
				"ThreatenSkulls:TimedRecycle ParticleSystem", "SettleBills:TimedRecycle ParticleSystem", "InvestigateMagnifying:TimedRecycle ParticleSystem",
				"ReportFlash:TimedRecycle ParticleSystem", "PeoplePowerEnergy:TimedRecycle ParticleSystem" },
			new[] { "CommandPointsView", "prefabPool", "GhostCommandPointsLabel:HyperText Animator TimedRecycle" },
			new[] { "CurrentCandidateMoneyView", "prefabPool", "GhostFundsLabel:HyperText Animator TimedRecycle" },
			new[] { "SoundEffectHandler", "objectPool", "SoundEffectPlayer:SoundEffectPlayer AudioSource" },
			new[] { "CandidateIssueDisplay", "candidateIssueDisplayPool", "CandidateDistrictConcernDisplay" },
			new[] { "ElectionFireworks", "fireworkPool", "Firework0:TimedRecycle ParticleSystem", "Firework1:TimedRecycle ParticleSystem" },
			new[] { "MoralCompassView", "utopianPool", "GhostFundsLabel:HyperText Animator TimedRecycle" },
			new[] { "MoralCompassView", "pragmaticPool", "GhostFundsLabel:HyperText Animator TimedRecycle" },
			new[] { "MoralCompassView", "machiavellianPool", "GhostFundsLabel:HyperText Animator TimedRecycle" },
			new[] { "StandardEventRenderer", "iconsPool", "EventIconDisplay:IconDisplay HoverTextDispatcher" },
			new[] { "ChoiceDisplay", "iconsPool", "EventIconDisplay:IconDisplay HoverTextDispatcher" },
			new[] { "StandardEventRenderer", "displayPool", "EventReputationDisplay", "EventConcernDisplay", "EventPatronDisplay", "EventScandalDisplay",
				"EventFundsDisplay", "EventAllStaffDisplay", "EventSingleStaffDisplay", "EventCommandDisplay" },
			new[] { "EnemyActionNotificationView", "actionEntriesPool", "RaiseFundsActionEntry:RaiseFundsEntryDisplay", "ReputationActionEntry:ReputationEntryDisplay",
				"ConcernActionEntry:ConcernEntryDisplay", "TextActionEntry:TextEntryDisplay", "CandidatesScandalsActionEntry:CandidatesScandalsEntryDisplay",
				"StaffTextActionEntry:StaffTextEntryDisplay", "RelationshipActionEntry:RelationshipEntryDisplay", "ScandalActionEntry:ScandalTextEntryDisplay" },
		};

		// Each pool gets its own PrefabManager (a child of the owner named after the field) holding the prefabs.
		void AddPools(GameObject root) {
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) {
				foreach (string[] pool in Pools) {
					if (c.GetType().Name != pool[0]) continue;
					FieldInfo f = FieldNamed(c.GetType(), pool[1]);
					Component manager = f == null ? null : f.GetValue(c) as Component;
					if (f == null) continue;
					IList held = manager == null ? null : FieldNamed(manager.GetType(), "prefabs").GetValue(manager) as IList;
					if (held != null && held.Count > 0) continue;
					if (manager == null) {
						manager = NewChild(c.gameObject, pool[1]).AddComponent(TypeNamed("Game.PrefabManager"));
						f.SetValue(c, manager);
					}
					List<GameObject> prefabs = new List<GameObject>();
					foreach (string spec in pool.Skip(2)) {
						string name = spec.Split(':')[0];
						string[] types = spec.Contains(":") ? spec.Split(':')[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new[] { name };
						prefabs.Add(Prefab("Pools/" + pool[0] + "." + pool[1] + "/" + name, types.Concat(new[] { "SwarmItem" }).ToArray()));
					}
					SetField(manager, "prefabs", prefabs);
				}
			}
		}

		// ---- Serialized values ----

		// The islands' districts files (the set's id, its District entries), in the order the game lists them.
		static IEnumerable<System.Xml.Linq.XDocument> DistrictSets() {
			return DataFiles("*Districts*.xml").Select(f => System.Xml.Linq.XDocument.Load(Path.Combine(Application.streamingAssetsPath, f)));
		}

		// The island's districts, as the districts file lists them.
		static string[] DistrictIds() {
			return DistrictSets().SelectMany(doc => doc.Descendants("District")).Select(d => (string)d.Attribute("id")).ToArray();
		}

		static string[] CandidateActionIds() {
			System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(Path.Combine(Application.streamingAssetsPath, "CandidateActions.xml"));
			return doc.Descendants("Entry").Select(e => (string)e.Attribute("id")).ToArray();
		}

		static string[] DistrictSetIds() {
			return DistrictSets().Select(doc => (string)doc.Root.Attribute("id")).ToArray();
		}

		// An island's map selector (DistrictMapSelectorManager): the island's districts as image rows (blank images) and
		// a selection indicator for each candidate.
		Component MapSelector(GameObject owner, string districtSetId) {
			Component selector = NewChild(owner, districtSetId).AddComponent(TypeNamed("Game.DistrictMapSelectorManager"));
			SetField(selector, "districtSetId", districtSetId);
			System.Xml.Linq.XDocument doc = DistrictSets().First(d => (string)d.Root.Attribute("id") == districtSetId);
			SetField(selector, "districtImages", doc.Descendants("District").Select(d => Data(TypeNamed("Game.DistrictMapImage"), "districtId", (string)d.Attribute("id"),
				"mapImage", NewChild(selector.gameObject, (string)d.Attribute("id")).AddComponent<UnityEngine.UI.Image>())).ToList());
			Many(selector, "selectionIndicators", 2);
			return selector;
		}

		// The characters (candidates) the player and the opponent can be: id, name, trait, flaw, unique action.
		static readonly string[][] Characters = {
			new[] { "Bear", "Barnaby Bear", "Charismatic", "Boring", "Settle" },
			new[] { "Eagle", "Edna Eagle", "SmoothTalker", "Stingy", "Investigate" },
			new[] { "Ellephant", "Ellis Ellephant", "Wealthy", "BigSpender", "Expel" },
			new[] { "Donkey", "Dolores Donkey", "Tireless", "Demanding", "Hop" },
		};

		static readonly StaffType[] StaffTypes = StaffViewModel.NON_CANDIDATE_STAFF_TYPES;

		// Avatar names: a staff type's are "<Type>1" (first candidate) and "<Type>2" (second); a character's is its id.
		static IEnumerable<string> AvatarNames() {
			foreach (StaffType t in StaffTypes.Concat(new[] { StaffType.Candidate })) {
				yield return t + "1";
				yield return t + "2";
			}
			foreach (string[] c in Characters) yield return c[0];
		}

		void SetFields() {
			string[] districts = DistrictIds();

			Set("EventWindow", "eventRenderers", new[] { Get("StandardEventRenderer") });
			MapElements(districts);

			Set("DistrictsDataManager", "districtSetXmlPaths", DataFiles("*Districts*.xml"));
			Set("BonusesDataPool", "bonusesXmlPath", "Bonuses.xml");
			Set("CandidateActionsPool", "actionsXml", new TextAsset(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "CandidateActions.xml"))) { name = "CandidateActions" });
			Set("AiHandlerView", "strategiesXmlPath", "AiStrategies.xml");
			Set("AiHandlerView", "scorerIds", new[] { "Standard", "Standard" });
			Set("AiHandlerView", "aiStrategies", Get("AiHandlerView").GetComponentsInChildren<AiStrategy>(true));
			Set("TimeReferenceManager", "worldTimeScale", 1f);
			// The Q-learning's database (the shipped file when UseDatabaseFromStreamingAssets is set, else one in the player's data folder)
			// and networks (in the player's data folder while UseNeuralNetsFromStreamingAssets is off).
			Set("DatabaseCenter", "streamingAssetsDbPath", "PoliticalAnimals.velnotra");
			Set("DatabaseCenter", "dbPath", Path.Combine(Application.persistentDataPath, "PoliticalAnimals.velnotra"));
			Set("QNetworkHandler", "nonStreamingAssetsDirectory", Application.persistentDataPath);

			// Staff of every staff type, and each character as the candidate's own staff.
			List<object> staff = new List<object>();
			int salary = 300;
			string[] responses = { "HippoResponse", "OwlResponse", "WarthogResponse", "CrowResponse", "RabbitResponse", "DogResponse", "TurtleResponse", "NewRabbitResponse" };
			foreach (StaffType t in StaffTypes) {
				staff.Add(Data<StaffStaticData>("id", t.ToString(), "type", t, "salary", salary, "moveSoundSignal", "MoveMedium", "responseSoundSignal", responses[staff.Count],
					"avatars", new[] { t + "1", t + "2" }, "characterAvatars", new[] { t + "1", t + "2" },
					"abilityDescription", t + "Ability", "shortDescription", t.ToString()));
				salary += 50;
			}
			// The candidate as a staff type (portraits of "the candidate" whoever it is).
			staff.Add(Data<StaffStaticData>("id", "Candidate", "type", StaffType.Candidate, "salary", 0, "moveSoundSignal", "MoveBig", "responseSoundSignal", "",
				"avatars", new[] { "Candidate1", "Candidate2" }, "characterAvatars", new[] { "Candidate1", "Candidate2" }, "abilityDescription", "", "shortDescription", "Candidate"));
			foreach (string[] c in Characters) {
				staff.Add(Data<StaffStaticData>("id", c[0], "type", StaffType.Candidate, "salary", 0, "moveSoundSignal", "MoveBig", "responseSoundSignal", "Candidate" + c[0] + "Response",
					"avatars", new[] { c[0], c[0] }, "characterAvatars", new[] { c[0], c[0] }, "abilityDescription", "", "shortDescription", c[1]));
			}
			Set("StaffStaticDataPool", "dataList", staff);

			Set("CharacterStaticDataPool", "dataClasses", Characters.Select(c => Data<CharacterStaticData>("id", c[0], "name", c[1], "characterAvatar", c[0],
				"story", c[1] + "Story", "isUnlockedWithAchievement", false, "achievementName", "", "startingTraitId", c[2], "startingFlawId", c[3], "startingAction", c[4])).ToList());

			string[] places = { "BankSound", "CathedralSound", "FarmSound", "PortSound", "ResortSound", "MinesSound", "PoliceSound", "FactorySound" };
			Set("DistrictStaticDataPool", "dataList", districts.Select((id, i) => Data<DistrictStaticData>("id", id, "displayName", id, "soundSignalOnSelect", places[i % places.Length],
				"bigIcon", Asset<Sprite>(id + "Big"), "smallIcon", Asset<Sprite>(id + "Small"))).ToList());

			Set("DifficultyDataPool", "entries", new object[] {
				Data(TypeNamed("Game.DifficultyData"), "id", "Easy", "opponentStartingFunds", 6000, "opponentPatronRatio", 0.3f, "minOpponentReputationRatio", 0.15f, "maxOpponentReputationRatio", 0.25f),
				Data(TypeNamed("Game.DifficultyData"), "id", "Moderate", "opponentStartingFunds", 10000, "opponentPatronRatio", 0.5f, "minOpponentReputationRatio", 0.25f, "maxOpponentReputationRatio", 0.35f),
				Data(TypeNamed("Game.DifficultyData"), "id", "Hard", "opponentStartingFunds", 15000, "opponentPatronRatio", 0.7f, "minOpponentReputationRatio", 0.35f, "maxOpponentReputationRatio", 0.45f),
			});
			Set("StartingFundsDataPool", "entries", new object[] {
				Data(TypeNamed("Game.StartingFundsData"), "id", "Low", "fundsAmount", 6000),
				Data(TypeNamed("Game.StartingFundsData"), "id", "Medium", "fundsAmount", 10000),
				Data(TypeNamed("Game.StartingFundsData"), "id", "High", "fundsAmount", 15000),
			});
			Set("OpponentTypeDataManager", "types", new object[] {
				Data(TypeNamed("Game.OpponentTypeData"), "id", "Normal", "random", true, "uniqueAction", "", "traits", new string[0], "staffTypes", new StaffType[0], "scandalThreshold", 3),
				Data(TypeNamed("Game.OpponentTypeData"), "id", "Aggressive", "random", false, "uniqueAction", "Investigate", "traits", new[] { "SmoothTalker", "Stingy" },
					"staffTypes", new[] { StaffType.Agent, StaffType.Thug, StaffType.Lawyer }, "scandalThreshold", 4),
			});
			Set("NamesPool", "entries", new[] { "Alex", "Billie", "Casey", "Dana", "Emery", "Frankie" }.Select(n => Data<NameEntry>("name", n)).ToList());

			Set("EventDataCenter", "entries", EventEntries());
			Component animators = Get("CandidateSpriteAnimatorPool");
			if (animators != null) SetField(animators, "animators", Characters.Select(c => (object)NewChild(animators.gameObject, c[0]).AddComponent<tk2dSpriteAnimator>()).ToList());
			Set("ActionsPanelHandler", "candidateActionButtons", CandidateActionIds().Select(id => Data(TypeNamed("Game.ActionsPanelHandler+CandidateActionButtonEntry"), "first", id)).ToList());
			// The game menu's volume sliders (at full volume) each send their value too (SliderSignalDispatcher).
			Component menu = Get("GameMenuHandler");
			foreach (string[] volume in menu == null ? new string[0][] : new[] { new[] { "musicVolumeSlider", "SetBgmVolume" },
					new[] { "soundsVolumeSlider", "SetSoundsVolume" }, new[] { "masterVolumeSlider", "SetMasterVolume" } }) {
				UnityEngine.UI.Slider slider = NewChild(menu.gameObject, volume[0]).AddComponent<UnityEngine.UI.Slider>();
				slider.value = 1f;
				SetField(menu, volume[0], slider);
				SetField(slider.gameObject.AddComponent(TypeNamed("Game.SliderSignalDispatcher")), "signalName", volume[1]);
			}
			// The newspaper's name labels each sit under a parent of their own (the two-player headline hides the parents).
			Component news = Get("ElectionNewsView");
			foreach (string label in news == null ? new string[0] : new[] { "candidateNameLabel", "opponentNameLabel" }) {
				SetField(news, label, NewChild(NewChild(news.gameObject, label + "Parent"), label, typeof(Candlelight.UI.HyperText), 0));
			}
			// The achievement notice (100 high) hangs from the top of the screen: off it once slid up 100
			// (AchievementsNotificationHandler).
			Component notices = Get("AchievementsNotificationHandler");
			if (notices != null) notices.transform.localPosition = new Vector3(0f, Canvas.y / 2 - 50f, 0f);
			// The notification centre's details windows: each closes on its hide signal (HideScandalNotificationDetails...),
			// which its close button sends.
			foreach (string window in SceneViews.Where(view => view.EndsWith("NotificationView") && Get(view) != null)) {
				SetField(Get(window), "behaviour", NewChild(Get(window).gameObject, "behaviour", TypeNamed("Game.NotificationWindowBehaviour"), 0));
				SetField(Member(Get(window), "behaviour"), "hideSignal", "Hide" + window.Replace("View", "Details"));
			}
			// The setup's candidate card (the splash handler's, which the setup view fills as the player chooses) beside the
			// steps, on the setup's backdrop: gone with it.
			Component setup = Get("CandidateSetupView"), splash = Get("CandidateSetupSplashHandler");
			if (setup != null && splash != null) {
				SetField(setup, "background", NewChild(setup.gameObject, "background"));
				splash.transform.SetParent(((GameObject)Member(setup, "background")).transform, false);
				SetField(splash, "candidateDisplay", NewChild(splash.gameObject, "candidateDisplay", TypeNamed("Game.CandidateSplashDisplay"), 0));
				SetField(setup, "candidateDisplay", Member(splash, "candidateDisplay"));
			}
			// Candidate selection: the first bonus selector picks a trait, the second a flaw; each avoids the other's match.
			Component selection = Get("CandidateSelectionSetupView");
			if (selection != null) {
				IList selectors = Many(selection, "bonusSelectors", 2);
				SetField((Component)selectors[1], "setName", "Flaws");
				SetField((Component)selectors[1], "candidateBonusIndex", 1);
				SetField((Component)selectors[0], "otherSelector", selectors[1]);
				SetField((Component)selectors[1], "otherSelector", selectors[0]);
			}
			// The setup panels' island maps: one selector per island, in the order the panels index the islands (the
			// districts files'); the platform panel's highlighters, one per island, each on its own map.
			foreach (string view in new[] { "MapSelectionView", "HotseatMapSelectionSetupView" }) {
				Component owner = Get(view);
				if (owner != null) SetField(owner, "mapSelectors", DistrictSetIds().Select(id => (object)MapSelector(owner.gameObject, id)).ToList());
			}
			Component platform = Get("PlatformSelectionView");
			if (platform != null) SetField(platform, "districtHighlighters", DistrictSetIds().Select(id => {
				Component highlighter = NewChild(platform.gameObject, id + "Highlighter").AddComponent(TypeNamed("Game.MatchingConcernDistrictHighlighter"));
				SetField(highlighter, "districtSetId", id);
				SetField(highlighter, "mapSelector", MapSelector(highlighter.gameObject, id));
				return (object)highlighter;
			}).ToList());
			// The platform's two concern selectors: each avoids the other's concern.
			if (platform != null) {
				IList concerns = Many(platform, "concernSelectors", 2);
				SetField((Component)concerns[0], "otherSelector", concerns[1]);
				SetField((Component)concerns[1], "otherSelector", concerns[0]);
			}
			// Two-player setup: a starting funds selector for each candidate; the panel opened and closed by its signals.
			Component hotseat = Get("HotseatMapSelectionSetupView");
			if (hotseat != null) {
				SetField((Component)Many(hotseat, "startingFundsSelectionViews", 2)[1], "candidateIndex", 1);
				SetField(hotseat, "guiPanelHandler", viewPanels["HotseatMapSelectionSetupView"]);
				// its own campaign length selector (the difficulty step's sits in that step, below)
				SetField(hotseat, "campaignLengthView", NewChild(hotseat.gameObject, "campaignLengthView", TypeNamed("CampaignLengthSelectionView"), 0));
			}
			// The difficulty step holds the one-player game's starting funds and campaign length selectors.
			foreach (string selector in new[] { "StartingFundsSelectionView", "CampaignLengthSelectionView" }) {
				if (Get(selector) != null && Get("DifficultySettingsView") != null) Get(selector).transform.SetParent(Get("DifficultySettingsView").transform, false);
			}
			// The weekend report holds its tips, the district's and the staff's (one a staff type, what it can do): gone with it.
			Component report = Get("WeekendReportView");
			if (report != null) {
				SetField(report, "root", NewChild(report.gameObject, "root"));
				foreach (string tip in new[] { "DistrictStrategyView", "StaffStrategyView" }) Get(tip).transform.SetParent(((GameObject)Member(report, "root")).transform, false);
			}
			Set("StaffStrategyView", "entries", StaffTypes.Select(t => Data<StaffStrategyData>("staffType", t, "textId", "WeekendReport/WeekendReport." + t + "Staff")).ToList());
			// The background sound (BgmHandler sets each one's volume): the music, a clip for each of the corruption meter's
			// ChangeMusic signals, and beside it the ambient sound, a clip for each day's weather the island's effect signals.
			Component bgm = Get("BgmHandler");
			if (bgm != null) SetField(bgm, "bgmHandlers", new[] { MusicHandler(bgm.gameObject, "Music", "ChangeMusic", "Clean", "Pragmatic", "Corrupt"),
				MusicHandler(bgm.gameObject, "Ambient", "Play", "NormalDay", "Raining", "Snowing", "AutumnLeaves", "SakuraLeaves") });
			Set("GameTheme", "colors", new List<object> { Data(TypeNamed("Game.GameTheme+ThemeColorEntry"), "name", "Candidate1Color", "color", new Color(0.2f, 0.4f, 1f, 1f)),
				Data(TypeNamed("Game.GameTheme+ThemeColorEntry"), "name", "Candidate2Color", "color", new Color(1f, 0.3f, 0.2f, 1f)) });
			Set("GameSetupBackgroundHandler", "backgrounds", DistrictSetIds().Select(id => Data<NamedSprite>("name", id, "value", Asset<Sprite>(id + "Background"))).ToList());

			// The two starting candidates (quick play and the setup change the characters, names, districts and staff).
			Set("CandidatesInitializer", "candidate1", Candidate("Bear", "Barnaby Bear", districts[0], "Player1Type", "Settle",
				new[] { "Employment", "Health" }, new[] { StaffType.Security, StaffType.Agent, StaffType.Courier }));
			Set("CandidatesInitializer", "candidate2", Candidate("Eagle", "Edna Eagle", districts[districts.Length - 1], "Player2Type", "Investigate",
				new[] { "LawOrder", "Education" }, new[] { StaffType.Thug, StaffType.Lawyer, StaffType.Reporter }));
		}

		// A MusicHandler on a child object with its own source: its clips by id, each played on the signal prefix + id.
		static Component MusicHandler(GameObject owner, string name, string signalPrefix, params string[] clips) {
			Component handler = NewChild(owner, name).AddComponent(TypeNamed("Game.MusicHandler"));
			SetField(handler, "musicSource", handler.gameObject.AddComponent<AudioSource>());
			SetField(handler, "entries", clips.Select(id => Data(TypeNamed("Game.SoundClipEntry"), "id", id, "clip", Asset<AudioClip>(id))).ToList());
			SetField(handler, "mappingEntries", clips.Select(id => Data(TypeNamed("Game.SignalMappedSoundEntry"), "signalName", signalPrefix + id, "soundClipId", id)).ToList());
			return handler;
		}

		// Fields holding several child objects (or entries) in the scene: component type, field, how many. It applies to
		// every component of the type (scene, child or prefab). Counts the game asserts exactly, then the scene's lists.
		static readonly object[] Counts = {
			"CandidateSplashDisplay", "platformDisplays", 2, "CandidateSplashDisplay", "traitDisplays", 2, "CandidatesSplashView", "candidateDisplays", 2,
			"CommandRequirementsManagerView", "colors", 5, "ConcernDisplay", "candidatesMatchDisplay", 2, "ConcernsOverlayManagerView", "colors", 3,
			"ConcernsOverlayManagerView", "enemyColors", 3, "BonusOvelayManagerView", "colors", 3, "BonusOvelayManagerView", "enemyColors", 3, "DifficultySettingsView", "staffDisplays", 3, "DifficultySettingsView", "traitDisplays", 2,
			"ElectionView", "overallVotesDisplays", 2, "FabricateView", "scandalDisplays", 2, "FundsOverlayManagerView", "colors", 5,
			"GiftView", "patronTabs", 3, "MainInfoGridEntryView", "concernBars", 2, "MainInfoGridEntryView", "concernCandidateDisplays", 2,
			"MainInfoHudView", "candidateAvatarIcons", 2, "MainInfoHudView", "candidateHoverText", 2, "MapSelectionView", "concernDisplays", 2,
			"MapSelectionView", "concernIconDisplays", 2, "MatchingCandidatesToConcernDisplay", "candidatesDisplay", 2,
			"MatchingCandidatesToConcernDisplay", "candidatePlatformValues", 2, "OpponentStaffSelectionHandler", "targetToggles", 4,
			"PatronOverlayManagerView", "colors", 5, "PatronsToggleDisplay", "patronTabs", 3, "PayStaffSalaryView", "staffPaySalaryDisplay", 3,
			"PlatformSelectionView", "concernHighlighters", 2, "PlatformSelectionView", "concernSelectors", 2, "PlatformSelectionView", "issueValueLabels", 2,
			"PowerInterruptionView", "candidateDisplays", 2, "PowerInterruptionView", "voterLossTexts", 2, "StaffSelectionView", "staffSelectors", 3,
			"StandardEventRenderer", "choiceDisplays", 3, "ThreeBarReputationResultDisplay", "reputationChangeLabels", 3, "UndecidedOverlayManagerView", "color", 5,
			// lists indexed by candidate, district or staff
			"CandidateSelectionSetupView", "bonusSelectors", 2, "HotseatMapSelectionSetupView", "startingFundsSelectionViews", 2,
			"CandidateInfoPanelView", "candidateIssueDisplays", 2, "DistrictInfoPanelView", "concernDisplays", 2,
			"ElectionView", "staffAnimations", 2, "ElectionNewsView", "districtIcons", 8, "ElectionNewsView", "mostUsedActions", 3,
			"ElectionNewsView", "expenditureDisplays", 2, "ElectionNewsView", "moseUsedActionsCountDisplays", 3, "ElectionNewsView", "scandalDisplays", 2,
			"ElectionNewsView", "battleGroundDisplays", 3, "CandidateSplashDisplay", "staffDisplays", 3, "CampaignView", "concernToggles", 2, "SortieView", "concernDisplays", 2, "SortieView", "concernToggles", 2,
			"ScandalNotificationView", "reputationChangeLabels", 3, "ScandalNotificationView", "patronDisplays", 3, "LeadingNotificationView", "reputationChangeLabels", 3,
			"PopularNotificationView", "reputationChangeLabels", 3, "PopularNotificationView", "patronDisplays", 3,
			"InfluentialNotificationView", "reputationChangeLabels", 3, "InfluentialNotificationView", "patronDisplays", 3,
			"CapturedNotificationView", "reputationChangeLabels", 3, "CapturedNotificationView", "patronDisplays", 3,
			"LostSupportNotificationView", "reputationChangeLabels", 3, "LostSupportNotificationView", "patronDisplays", 3,
			"TurnIntermissionHandler", "intermissions", 2, "TurnIntermissionHandler", "displays", 2, "ReplaceStaffView", "staffDisplays", 3,
			"StaffSelectionManagerHudView", "staffSelectButtons", 4, "MapSelectionView", "mapSelectionButtons", 2,
			"BlockadeView", "worldCharacters", 4, "BlockadeView", "worldCharactersRoot", 4, // the opponent's staff, the candidate included
		};

		void SetCounts(GameObject root) {
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) {
				for (int i = 0; i + 2 < Counts.Length; i += 3) {
					if (c.GetType().Name != (string)Counts[i]) continue;
					FieldInfo f = FieldNamed(c.GetType(), (string)Counts[i + 1]);
					IList now = f == null ? null : f.GetValue(c) as IList;
					if (now == null || now.Count != (int)Counts[i + 2]) Many(c, (string)Counts[i + 1], (int)Counts[i + 2], 1);
				}
			}
		}

		// The field gets n child objects carrying its element type (or n new entries of a plain element type); the field's
		// new list (null if the owner has no such field).
		IList Many(Component owner, string field, int n, int depth = 0) {
			FieldInfo f = FieldNamed(owner.GetType(), field);
			if (f == null) {
				Debug.LogWarning("MainScene: " + owner.GetType().Name + " has no field " + field + ".");
				return null;
			}
			Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
			List<object> items = new List<object>();
			for (int i = 0; i < n; i++) {
				string name = field + i;
				if (element == typeof(GameObject)) items.Add(NewChild(owner.gameObject, name));
				else if (typeof(Transform).IsAssignableFrom(element)) items.Add(NewChild(owner.gameObject, name).transform);
				else if (typeof(Component).IsAssignableFrom(element)) items.Add(NewChild(owner.gameObject, name, ConcreteType(element), depth + 1));
				else items.Add(Data(element));
			}
			SetField(owner, field, items);
			return (IList)f.GetValue(owner);
		}

		// A handful of daily events: id, header, text, then per choice: id, text, result text, actions ("Class name=value ...";
		// a value "@X" takes the event's variable X, e.g. "@TargetDistrict", the district the event happens in).
		static readonly object[][] Events = {
			new object[] { "CharityGala", "Charity Gala", "The district's charity gala asks for a generous donation.",
				new[] { "Donate", "Donate generously", "The crowd cheers your generosity.", "Game.DeductFunds deductValue=800", "Game.AddReputation districtId=@TargetDistrict amount=200" },
				new[] { "Decline", "Send regrets", "Nobody noticed you were missing." } },
			new object[] { "BusinessDonation", "Business Donation", "A local business offers to fund your campaign.",
				new[] { "Accept", "Take the money", "Your coffers swell.", "Game.AddFunds amount=1500" },
				new[] { "Refuse", "Refuse it publicly", "Voters like your clean hands.", "Game.AddReputation districtId=@TargetDistrict amount=150" } },
			new object[] { "PotholeCrisis", "Pothole Crisis", "Residents complain about the district's roads.",
				new[] { "Fix", "Pay for repairs", "The roads are smooth again.", "Game.DeductFunds deductValue=600", "Game.AddReputation districtId=@TargetDistrict amount=250" },
				new[] { "Ignore", "Ignore them", "The residents remember.", "Game.LossReputation districtId=@TargetDistrict amount=100" } },
			new object[] { "TvInterview", "TV Interview", "A news channel invites you for an interview.",
				new[] { "Appear", "Appear on air", "Viewers warm to you.", "Game.AddReputation districtId=@TargetDistrict amount=200" },
				new[] { "SellRights", "Sell the footage", "A tidy sum, little fame.", "Game.AddFunds amount=700" } },
			new object[] { "StreetFestival", "Street Festival", "The district holds its yearly street festival.",
				new[] { "Sponsor", "Sponsor a stage", "Your banner flies high.", "Game.DeductFunds deductValue=400", "Game.AddReputation districtId=@TargetDistrict amount=150" },
				new[] { "Skip", "Stay away", "The festival goes on without you." } },
		};

		static List<object> EventEntries() {
			List<object> events = new List<object>();
			foreach (object[] e in Events) {
				List<object> choices = new List<object>();
				foreach (string[] c in e.Skip(3).Cast<string[]>()) {
					List<object> actions = c.Skip(3).Select(a => (object)EventAction(a)).ToList();
					choices.Add(Data<EventChoiceData>("choiceId", c[0], "text", c[1], "resultText", c[2], "requiredPlatform", "", "childEvent", "",
						"actions", actions, "conditions", new List<string>()));
				}
				events.Add(Data<EventData>("eventId", e[0], "header", e[1], "text", e[2], "type", "Random", "groupId", "", "rendererId", "Standard",
					"image", e[0], "enabled", true, "repeating", true, "choices", choices));
			}
			return events;
		}

		static EventActionData EventAction(string spec) {
			string[] words = spec.Split(' ');
			NamedValueLibrary variables = new NamedValueLibrary();
			foreach (string word in words.Skip(1)) {
				string name = word.Substring(0, word.IndexOf('=')), value = word.Substring(word.IndexOf('=') + 1);
				int number;
				NamedValue v;
				if (int.TryParse(value, out number)) v = new NamedInt { Value = number };
				else v = new NamedString { Value = value.TrimStart('@'), UseOtherHolder = value.StartsWith("@"), OtherHolderName = value.StartsWith("@") ? value.Substring(1) : null };
				v.Name = name;
				variables.Add(v);
			}
			return Data<EventActionData>("className", words[0], "variables", variables);
		}

		// The sprite pools (each answers the query named by its queryId with a sprite by name): one sprite for each name
		// the game asks for: characters and staff avatars, concerns, districts, the island, actions.
		static readonly string[] SpriteQueries = {
			"GetIssueIconSprite", "GetCharacterAvatarSprite", "GetCharacterPosterSprite", "GetSmallCharacterAvatarSprite",
			"GetSmallDistrictIconSprite", "GetSmallMapSprite", "GetWorldCharacterSprite", "GetActionSprite",
		};
		static readonly string[] Concerns = { "Education", "Employment", "Health", "LawOrder", "PublicWorks", "Religion", "Unknown" };
		static readonly string[] Patrons = { "FundsPatron", "InfluencePatron", "PopularityPatron" };
		static readonly string[] Actions = {
			"Move", "Rally", "Campaign", "Bribe", "Gift", "RaiseFunds", "Blockade", "Fabricate", "Threaten", "Terrorize", "Settle", "Investigate",
			"Expel", "Report", "PeoplePower", "Inspire", "DistractVoters", "PowerInterruption", "Don", "Hop", "ExtraMove", "UseCommandPoints",
		};

		void SpritePools(string[] districts) {
			Type pool = TypeNamed("Game.SpritePool");
			Type entry = pool.GetNestedType("SpriteEntry");
			string[] names = AvatarNames().Concat(Concerns).Concat(districts).Concat(DistrictSetIds())
				.Concat(Actions).Concat(Patrons).Distinct().ToArray();
			foreach (string query in SpriteQueries) {
				Add(query, pool, "queryId", query, "entries", names.Select(n => Data(entry, "name", n, "sprite", Asset<Sprite>(n))).ToList());
			}
		}

		static CandidateData Candidate(string character, string name, string district, string playerTypeKey, string uniqueAction, string[] issues, StaffType[] staffTypes) {
			List<object> staff = new List<object> { Data<StaffData>("name", name, "characterAvatar", character, "type", StaffType.Candidate, "loyalty", 100, "currentDistrict", district) };
			foreach (StaffType t in staffTypes) staff.Add(Data<StaffData>("name", "", "characterAvatar", "", "type", t, "loyalty", 100, "currentDistrict", district));
			return Data<CandidateData>("characterId", character, "name", name, "startingDistrict", district, "playerTypeKey", playerTypeKey, "uniqueAction", uniqueAction,
				"issues", new object[] { Data<IssueData>("name", issues[0], "value", 4), Data<IssueData>("name", issues[1], "value", 3) }, "staffList", staff);
		}

		static T Asset<T>(string name) where T : UnityEngine.Object, new() {
			return new T { name = name };
		}

		static string[] DataFiles(string pattern) {
			return Directory.GetFiles(Application.streamingAssetsPath, pattern).Select(Path.GetFileName).OrderBy(n => n).ToArray();
		}

		// ==== Helpers ====

		// A scene object named name carrying the component, its fields set from name/value pairs (as Data).
		Component Add(string name, Type componentType, params object[] fieldsAndValues) {
			Component c = Child(Root, name, componentType);
			for (int i = 0; i < fieldsAndValues.Length; i += 2) SetField(c, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
			return c;
		}

		// As above by the component's type name; a type the game doesn't have (yet) is reported and left out.
		Component Add(string name, string typeName, params object[] fieldsAndValues) {
			Type t = TypeOrNull(typeName);
			if (t == null) {
				Debug.LogWarning("MainScene: no component type " + typeName + " in the game; left out of the scene.");
				return null;
			}
			return Add(name, t, fieldsAndValues);
		}

		// A child object carrying the component.
		Component Child(GameObject parent, string name, Type componentType) {
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return Attach(go, componentType);
		}

		Component Attach(GameObject go, Type componentType) {
			if (componentType == null) throw new ArgumentException("No such component type for " + go.name);
			Component c = go.GetComponent(componentType) ?? go.AddComponent(componentType);
			foreach (Component each in go.GetComponents<Component>()) {
				if (each is Transform || sceneComponents.Contains(each)) continue;
				sceneComponents.Add(each);
				if (!byType.ContainsKey(each.GetType())) byType[each.GetType()] = each;
			}
			return c;
		}

		Component Find(Type type) {
			if (type == null) return null;
			Component found;
			if (byType.TryGetValue(type, out found)) return found;
			foreach (Component c in sceneComponents) {
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		// Every signal of GameSignals (the ones the buttons may name and the game's own).
		public static IEnumerable<Common.Signal.Signal> Signals() {
			foreach (FieldInfo f in typeof(GameSignals).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				Common.Signal.Signal signal = f.GetValue(null) as Common.Signal.Signal;
				if (signal != null) yield return signal;
			}
		}

		static Type TypeNamed(string name) {
			Type t = TypeOrNull(name);
			if (t == null) throw new ArgumentException("No type named " + name + " in the game");
			return t;
		}

		// A component type of the game, else of the engine (stand-in), by its name.
		public static Type ComponentType(string name) {
			return TypeOrNull(name) ?? Named(typeof(GameObject).Assembly, name);
		}

		static Type TypeOrNull(string name) {
			return GameAssembly.GetType(name) ?? Named(GameAssembly, name);
		}

		// A component type by simple name, looked up once (the scene asks for the same few names thousands of times).
		static Type Named(Assembly assembly, string name) {
			Type t;
			if (typesNamed.TryGetValue((assembly, name), out t)) return t;
			t = assembly.GetTypes().FirstOrDefault(each => each.Name == name && typeof(Component).IsAssignableFrom(each));
			return typesNamed[(assembly, name)] = t;
		}

		static readonly Dictionary<(Assembly, string), Type> typesNamed = new Dictionary<(Assembly, string), Type>();

		// Sets a field (private or public, declared on the type or a base) of a scene component, by component type name.
		void Set(string componentTypeName, string field, object value) {
			Component c = Get(componentTypeName);
			if (c == null) Debug.LogWarning("MainScene: the scene has no " + componentTypeName + " (its " + field + " is not set).");
			else SetField(c, field, value);
		}

		public static void SetField(object target, string field, object value) {
			FieldInfo f = FieldNamed(target.GetType(), field);
			if (f == null) throw new ArgumentException(target.GetType().Name + " has no field " + field);
			f.SetValue(target, Convert(value, f.FieldType));
		}

		static FieldInfo FieldNamed(Type type, string field) {
			for (Type t = type; t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(field, InstanceFields);
				if (f != null) return f;
			}
			return null;
		}

		// Arrays and lists given as object[] become the field's element type.
		static object Convert(object value, Type to) {
			if (value == null || to.IsInstanceOfType(value)) return value;
			IList items = value as IList;
			if (items != null && to.IsArray) {
				Array array = Array.CreateInstance(to.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++) array.SetValue(Convert(items[i], to.GetElementType()), i);
				return array;
			}
			if (items != null && to.IsGenericType && to.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(to);
				foreach (object item in items) list.Add(Convert(item, to.GetGenericArguments()[0]));
				return list;
			}
			if (to.IsEnum && value is string) return Enum.Parse(to, (string)value);
			if (to.IsPrimitive) return System.Convert.ChangeType(value, to);
			return value;
		}

		// A data object (a [Serializable] class of the game) with its fields set from name/value pairs.
		public static T Data<T>(params object[] fieldsAndValues) { return (T)Data(typeof(T), fieldsAndValues); }

		public static object Data(Type type, params object[] fieldsAndValues) {
			object data = Activator.CreateInstance(type, true);
			for (int i = 0; i < fieldsAndValues.Length; i += 2) SetField(data, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
			FillSerializable(data, 0);
			return data;
		}

		// ---- Wiring (what the scene file gives the fields the table leaves unset) ----

		static bool IsSerialized(FieldInfo f) {
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type, Type stopAt) {
			for (Type t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(InstanceFields)) {
					if (IsSerialized(f)) yield return f;
				}
			}
		}

		void WireTree(GameObject go) {
			foreach (Component c in go.GetComponentsInChildren<Component>(true)) {
				if (!(c is Transform)) Wire(c, 0);
			}
		}

		void Wire(Component c, int depth) {
			if (c == null || c.GetType().Assembly != GameAssembly || !wired.Add(c)) return;
			foreach (FieldInfo f in SerializedFields(c.GetType(), typeof(MonoBehaviour))) {
				object value = f.GetValue(c);
				Type ft = f.FieldType;
				if (typeof(UnityEngine.Object).IsAssignableFrom(ft)) {
					if (IsNullObject(value)) f.SetValue(c, SceneReference(c, f, depth));
				} else if (ft.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(ft.GetElementType()) && (value == null || ((Array)value).Length == 0) && depth < 3) {
					// A list of child objects (displays, buttons...): the scene holds at least one.
					Many(c, f.Name, 1, depth);
				} else if (ft == typeof(string) && string.IsNullOrEmpty((string)value) && f.Name.EndsWith("LayerName")) {
					f.SetValue(c, c.gameObject.name + "Layer");
				} else if (value == null) {
					f.SetValue(c, Empty(ft, 0));
				} else {
					FillSerializable(value, 0);
				}
			}
		}

		static bool IsNullObject(object value) {
			return value == null || (value as UnityEngine.Object) == null;
		}

		// What a scene object's field of an engine type points at.
		object SceneReference(Component owner, FieldInfo f, int depth) {
			Type ft = f.FieldType;
			string name = f.Name.TrimStart('_');
			if (f.Name.StartsWith("_") && ft == typeof(ViewBase)) return ViewNamed(name);
			// A prefab the owner copies (Instantiate): an inactive object outside the scene.
			bool prefab = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
			GameObject holder = prefab ? Prefabs : owner.gameObject;
			if (ft == typeof(GameObject)) return NewChild(holder, name).gameObject;
			if (typeof(Transform).IsAssignableFrom(ft)) return NewChild(owner.gameObject, name).transform;
			if (ft.Name == "HoverTextDispatcher") {
				// a hover text's dispatcher sits on what it tells about: the owner's "xButton" for its "xButtonHover", else
				// the owner's own object (a display: a patron's tab, an avatar, an icon)
				int hover = name.IndexOf("Hover");
				GameObject on = ((hover > 0 ? Member(owner, name.Substring(0, hover)) as Component : null) ?? owner).gameObject;
				return on.GetComponent(ft) ?? on.AddComponent(ft);
			}
			if (typeof(Component).IsAssignableFrom(ft)) {
				Component existing = owner.GetComponent(ft);
				if (existing != null && existing != owner) return existing;
				Component inScene = Find(ft);
				if (inScene != null && inScene != owner) return inScene;
				// A field of the owner's own kind links a peer (the other selector...): left unset.
				if (ft.IsInstanceOfType(owner)) return null;
				Type concrete = ConcreteType(ft);
				if (concrete == null || (concrete.Assembly == GameAssembly && depth > 4)) return null;
				// The game's labels are hypertexts (they show inline icons): a Text field gets one.
				if (concrete == typeof(UnityEngine.UI.Text)) concrete = typeof(Candlelight.UI.HyperText);
				return NewChild(holder, name, concrete, depth + 1);
			}
			// An asset (sprite, material, clip, text...): a blank one with the field's name.
			if (!ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null) {
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(ft);
				asset.name = name;
				return asset;
			}
			return null;
		}

		// A generated view's "_X" field (the view of the shared X view model).
		ViewBase ViewNamed(string name) {
			foreach (Component c in sceneComponents) {
				ViewBase v = c as ViewBase;
				if (v != null && v.ViewModelType.Name == name + "ViewModel") return v;
			}
			return null;
		}

		// The scene's child objects are mostly UI: they carry a RectTransform.
		static GameObject NewChild(GameObject parent, string name) {
			GameObject go = new GameObject(name, typeof(RectTransform));
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		// A child object carrying the component, its fields wired.
		Component NewChild(GameObject parent, string name, Type componentType, int depth) {
			GameObject child = NewChild(parent, name);
			Component made = child.GetComponent(componentType) ?? child.AddComponent(componentType);
			foreach (Component each in child.GetComponents<Component>()) {
				if (!(each is Transform)) Wire(each, depth);
			}
			return made;
		}

		static Type ConcreteType(Type t) {
			if (!t.IsAbstract && !t.IsInterface) return t;
			Assembly[] where = { GameAssembly, t.Assembly };
			foreach (Assembly a in where) {
				foreach (Type each in a.GetTypes()) {
					if (t.IsAssignableFrom(each) && !each.IsAbstract && !each.IsGenericTypeDefinition) return each;
				}
			}
			return null;
		}

		// Unity's serializer never leaves these null: "" for strings, empty arrays and lists, a new plain object.
		static object Empty(Type t, int depth) {
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (IsPlainSerializable(t) && depth < 6) {
				object made = Activator.CreateInstance(t, true);
				FillSerializable(made, depth + 1);
				return made;
			}
			return null;
		}

		static bool IsPlainSerializable(Type t) {
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(t)
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		static void FillSerializable(object data, int depth) {
			if (data == null || depth > 6 || !IsPlainSerializable(data.GetType())) return;
			foreach (FieldInfo f in SerializedFields(data.GetType(), null)) {
				object value = f.GetValue(data);
				if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
				if (value == null) f.SetValue(data, Empty(f.FieldType, depth + 1));
				else if (value is IList) {
					foreach (object item in (IList)value) FillSerializable(item, depth + 1);
				} else FillSerializable(value, depth + 1);
			}
		}
	}
}
