// The scene's buttons that send a signal, and the panels that cover what lies under them.
//
// In Unity a button sends a signal through its SignalDispatcher (DispatchSignal on the button's click); a toggle sends
// one when it is switched on and another when it is switched off (ToggleSignalDispatcher). A signal typed by name is a
// click on the scene's widget that sends it (MainScene.Send): refused while it is hidden, greyed out or covered.
// A full-screen panel takes every click on what lies under it (the title screen, a setup step, the load panel, the
// game menu, the modal message, a tutorial's cover): Covers lists them from the bottom up.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace Host {
	public sealed partial class MainScene {
		// The buttons that send a signal: the component (or scene object) whose button it is, the field holding the
		// button ("" a button of its own under the component's panel, PanelRoot), then what its click sends: the
		// button's signal with its string parameters ("OpenGameMenu OpenedFrom=Title"), and "+Name" the other signals
		// its click sends in that order (the title's game buttons send the game's mode too).
		static readonly string[] SignalButtons = {
			// the title's
			"TitleScreenView", "", "+EnableNormalMode RequestQuickPlay", "TitleScreenView", "", "+EnableNormalMode StartNewOnePlayerGame",
			"TitleScreenView", "", "+EnableNormalMode StartNewTwoPlayerGame", "TitleScreenView", "", "EnableTutorialMode +StartNewOnePlayerGame",
			"TitleScreenView", "", "OpenLoadPanel", "TitleScreenView", "", "OpenGameMenu OpenedFrom=Title", "TitleScreenView", "", "OpenQuickPlaySettings",
			"TitleScreenView", "", "OpenAchievementsPanel", "TitleScreenView", "", "OpenTutorialEncyclopediaScreen", "TitleScreenView", "", "OpenCredits",
			"TitleScreenView", "", "QuitApplication",
			// the HUD's
			"EndTurnHandler", "endTurnButton", "EndTurnRequested", "EndTurnHandler", "openEventButton", "OpenEventWindow",
			"MainInfoHudView", "saveLoadButton", "OpenSavePanel", "MainInfoHudView", "", "OpenReplaceStaffPanel", "MainInfoHudView", "", "OpenGameMenu",
			// the panels'
			"CreditsPanel", "", "CloseCredits", "TutorialEncyclopediaPanel", "", "CloseTutorialEncyclopediaScreen",
			"QuickPlaySettingsView", "", "CloseQuickPlaySettings", "AchievementPanelView", "", "CloseAchievementsPanel",
			"LoadPanelView", "", "CloseLoadPanel", "SavePanelView", "", "CloseSavePanel", "ReplaceStaffView", "", "CloseReplaceStaffPanel",
			"UseCommandPointsHandler", "", "ConfirmUseCommandPoints", "UseCommandPointsHandler", "", "DeclineUseCommandPoints",
			"StandardEventRenderer", "", "MinimizeEventWindow", "WeekendReportView", "", "CloseWeekendReport",
			"ElectionView", "continueButton", "OpenElectionNews", "GameMenuHandler", "", "CloseGameMenu", "TutorialPanelBehaviour", "", "CloseTutorial",
			// the notification centre's details windows' close buttons
			"ScandalNotificationView", "", "HideScandalNotificationDetails", "DistrictAcquisitionNotificationView", "", "HideDistrictAcquisitionNotificationDetails",
			"FundsDepletedNotificationView", "", "HideFundsDepletedNotificationDetails", "LeadingNotificationView", "", "HideLeadingNotificationDetails",
			"PopularNotificationView", "", "HidePopularNotificationDetails", "InfluentialNotificationView", "", "HideInfluentialNotificationDetails",
			"CapturedNotificationView", "", "HideCapturedNotificationDetails", "LostSupportNotificationView", "", "HideLostSupportNotificationDetails",
			"AchievementNotificationView", "", "HideAchievementNotificationDetails", "EnemyActionNotificationView", "", "HideEnemyActionNotificationDetails",
			"OpponentEventNotificationView", "", "HideOpponentEventNotificationDetails",
		};

		// The HUD's toggles that send "Open" and the name when switched on, "Close" and the name when switched off: its info
		// panels and overlays (MainInfoHudView's, in its group, greyed with its selectables).
		static readonly string[] InfoToggles = {
			"CandidateInfoPanel", "MainInfoGrid", "PopulationOverlay", "ReputationOverlay", "UndecidedOverlay", "ConcernsOverlay", "FundsOverlay",
			"BonusOverlay", "FundsPatronOverlay", "CampaignPatronOverlay", "CommandRequirements",
		};

		// The full-screen panels, from the bottom up: the component (or scene object) and the field holding the panel
		// ("" the panel that shows the component, PanelRoot). While one is shown, a click on what lies under it does nothing.
		static readonly string[] Covers = {
			"CandidateSetupView", "background", "MapSelectionView", "", "PlatformSelectionView", "",
			"StaffSelectionView", "", "DifficultySettingsView", "", "HotseatMapSelectionSetupView", "",
			"TitleScreenView", "", "TitleScreenView", "inputCover", "LoadPanelView", "", "QuickPlaySettingsView", "", "AchievementPanelView", "",
			"CreditsPanel", "", "TutorialEncyclopediaPanel", "", "SavePanelView", "", "GameMenuHandler", "", "ModalMessagePanelHandler", "",
		};

		readonly List<KeyValuePair<GameObject, string>> covers = new List<KeyValuePair<GameObject, string>>();

		// The buttons of SignalButtons on the objects under root (the main scene's, a tutorial scene's).
		void PlaceSignalButtons(GameObject root) {
			for (int i = 0; i + 2 < SignalButtons.Length; i += 3) {
				foreach (Component owner in Owners(root, SignalButtons[i])) {
					string[] sent = SignalButtons[i + 2].Split(' ');
					string signal = sent.First(s => !s.StartsWith("+") && !s.Contains("="));
					Selectable button = SignalButtons[i + 1].Length > 0 ? (Selectable)Member(owner, SignalButtons[i + 1])
						: NewChild(PanelRoot(owner) ?? owner.gameObject, signal).AddComponent<Button>();
					SignalDispatcher dispatcher = button.gameObject.AddComponent<SignalDispatcher>();
					dispatcher.signalToDispatch = signal;
					Common.NamedStringMap parameters = new Common.NamedStringMap();
					foreach (string word in sent.Where(s => s.Contains("="))) {
						parameters.Add(new Common.NamedString { Name = word.Substring(0, word.IndexOf('=')), Value = word.Substring(word.IndexOf('=') + 1) });
					}
					SetField(dispatcher, "stringParameters", parameters);
					foreach (string s in sent.Where(s => !s.Contains("="))) {
						string other = s.TrimStart('+');
						((Button)button).onClick.AddListener(() => {
							if (other == signal) dispatcher.DispatchSignal();
							else dispatcher.DispatchNamedSignal(other);
						});
					}
				}
			}
		}

		// The components of that type under root, or the object of that name (a panel placed for no view).
		static IEnumerable<Component> Owners(GameObject root, string name) {
			System.Type type = TypeOrNull(name);
			Transform named = type == null ? root.transform.Find(name) : null;
			if (named != null) return new[] { named.GetComponent<GuiPanelHandler>() };
			return root.GetComponentsInChildren<Component>(true).Where(c => type != null && type.IsInstanceOfType(c));
		}

		// The HUD's info toggles and the election's fast forward, each with its ToggleSignalDispatcher; the settings'
		// tutorials toggle.
		void PlaceInfoToggles() {
			Component hud = Get("MainInfoHudView"), election = Get("ElectionView");
			if (hud != null) {
				GameObject root = (GameObject)Member(hud, "viewRoots[0]");
				ToggleGroup group = (ToggleGroup)Member(hud, "infoToggleGroup");
				group.allowSwitchOff = true; // MainInfoHudView switches them all off
				List<object> toggles = new List<object>();
				foreach (string info in InfoToggles) {
					Toggle toggle = NewChild(root, info).AddComponent<Toggle>();
					toggle.group = group;
					SignalToggle(toggle, "Open" + info, "Close" + info);
					toggles.Add(toggle);
				}
				SetField(hud, "selectables", toggles);
				// the candidates' hover texts on their avatars
				SetField(hud, "candidateHoverText", ((IList)Member(hud, "candidateAvatarIcons")).Cast<Component>().Select(avatar => (object)avatar.gameObject.AddComponent(TypeNamed("Game.HoverTextDispatcher"))).ToList());
				foreach (Component avatar in (IList)Member(hud, "candidateAvatarIcons")) avatar.gameObject.AddComponent(TypeNamed("Game.HoverTextEventTrigger"));
				// the End Turn and event buttons are the HUD's: they go with it
				Component endTurn = Get("EndTurnHandler");
				foreach (string button in endTurn == null ? new string[0] : new[] { "endTurnButton", "openEventButton" }) ((Component)Member(endTurn, button)).transform.SetParent(root.transform, false);
				if (Get("HudPanelOpenerBehaviour") != null) SetField(Get("HudPanelOpenerBehaviour"), "displayRoot", root.transform); // it slides away in the AI's turn
			}
			if (election != null) SignalToggle((Toggle)Member(election, "fastForwardToggle"), "SpeedUpElectionTime", "NormalizeElectionTime");
			// the settings' tutorials toggle, in the game menu (on: the contextual tutorials are on from the start)
			Component tutorials = Get("TutorialSettingsViewViewBase"), menu = Get("GameMenuHandler");
			if (tutorials != null && menu != null) {
				Toggle toggle = NewChild(PanelRoot(menu), "tutorialsToggle").AddComponent<Toggle>();
				toggle.isOn = true;
				Listen(toggle, tutorials, "ExecuteSetTutorialsEnabled");
			}
		}

		static void SignalToggle(Toggle toggle, string onTrue, string onFalse) {
			Component dispatcher = toggle.gameObject.AddComponent(TypeNamed("Game.ToggleSignalDispatcher"));
			SetField(dispatcher, "signalOnTrue", onTrue);
			SetField(dispatcher, "signalOnFalse", onFalse);
		}

		// The lists a view fills with copies of a row, in the view's panel: view, the field holding the list.
		static readonly string[] PanelLists = { "AchievementPanelView", "tabsRoot", "EventsMenuView", "gridContainer" };

		// The objects of Covers, in their order; the roots that views show themselves start closed (OwnRoots), the setup's
		// view on its backdrop, the lists in their panels (PanelLists).
		void PlaceCovers() {
			Component setup = Get("CandidateSetupView");
			if (setup != null) ((GameObject)Member(setup, "viewRoot")).transform.SetParent(((GameObject)Member(setup, "background")).transform, false);
			for (int i = 0; i + 1 < PanelLists.Length; i += 2) {
				foreach (Component view in Owners(Root, PanelLists[i])) ((Component)Member(view, PanelLists[i + 1])).transform.SetParent(PanelRoot(view).transform, false);
			}
			for (int i = 0; i + 1 < OwnRoots.Length; i += 2) {
				foreach (Component view in Owners(Root, OwnRoots[i])) ((GameObject)Member(view, OwnRoots[i + 1])).SetActive(false);
			}
			for (int i = 0; i + 1 < Covers.Length; i += 2) {
				foreach (Component owner in Owners(Root, Covers[i]).Take(1)) {
					GameObject cover = Covers[i + 1].Length > 0 ? (GameObject)Member(owner, Covers[i + 1]) : PanelRoot(owner);
					covers.Add(new KeyValuePair<GameObject, string>(cover, Covers[i] + (Covers[i + 1].Length > 0 ? "." + Covers[i + 1] : "")));
				}
				// the setup's candidate card beside the steps: over them, covering nothing
				if (Covers[i] == "HotseatMapSelectionSetupView" && Get("CandidateSetupSplashHandler") != null) covers.Add(new KeyValuePair<GameObject, string>(Get("CandidateSetupSplashHandler").gameObject, null));
			}
		}

		// The shown panel that lies over the widget (a tutorial's raised cover, one of Covers above the one that holds
		// it), by its owner's name, or null.
		public string CoveredBy(Component widget) {
			foreach (Component panel in Object.FindObjectsOfType(TypeNamed("Game.TutorialPanelBehaviour"))) {
				if (((Image)Member(panel, "cover")).raycastTarget && widget.transform.root != panel.transform.root) return "the tutorial";
			}
			if (widget.transform.root != Root.transform) return null; // a tutorial scene's: over the main scene
			if (hoverTexts.Any(text => Under(widget.transform, text))) return null; // a hover text: over every panel
			int level = -1;
			for (int i = 0; i < covers.Count; i++) {
				if (Under(widget.transform, covers[i].Key)) level = i;
			}
			for (int i = covers.Count - 1; i > level; i--) {
				if (covers[i].Value != null && covers[i].Key.activeInHierarchy) return covers[i].Value;
			}
			return null;
		}

		// Whether the screen shows the object now: active, on the screen (not moved off it, as the game slides a panel
		// away), no view above it (or it) with its panel closed, and no panel over it (CoveredBy).
		public bool Shown(Component c) {
			if (!c.gameObject.activeInHierarchy || CoveredBy(c) != null || !OnScreen(c.transform.position)) return false;
			for (Transform t = c.transform; t != null; t = t.parent) {
				foreach (Component each in t.GetComponents<Component>()) {
					GameObject panel = each.GetType().Assembly == GameAssembly ? PanelRoot(each, true) : null;
					if (panel != null && !panel.activeInHierarchy) return false;
				}
			}
			return true;
		}

		// The screen in the units the game lays its panels out in: a 1366 x 768 canvas around the scene's origin (as
		// ElectionNewsView's preferredScreenWidth and CandidatesSplashView's hidePosition have it). What the game slides
		// away lies past 683 or 384; the island's map lies well inside.
		static readonly Vector2 Canvas = new Vector2(1366f, 768f);

		static bool OnScreen(Vector3 at) {
			return System.Math.Abs(at.x) <= Canvas.x / 2 && System.Math.Abs(at.y) <= Canvas.y / 2;
		}

		static bool Under(Transform t, GameObject root) {
			for (; t != null; t = t.parent) {
				if (t == root.transform) return true;
			}
			return false;
		}

		// The widget that sends the signal (a button's SignalDispatcher, a toggle's ToggleSignalDispatcher when switched
		// on, or off for its Close... twin, the open modal's choice): the shown one where several do; null if none does.
		Selectable SignalWidget(string signal) {
			Selectable found = null;
			foreach (Component c in Root.GetComponentsInChildren<Component>(true).Concat(Object.FindObjectsOfType<Component>())) {
				Selectable widget = c.GetComponent<Selectable>();
				bool sends = c is SignalDispatcher ? ((SignalDispatcher)c).signalToDispatch == signal
					: c.GetType().Name == "ToggleSignalDispatcher" ? (string)Member(c, "signalOnTrue") == signal || (string)Member(c, "signalOnFalse") == signal
					: c is ModalMessagePanelHandler && ModalChoice(c, signal, out widget);
				if (sends && widget != null && Reach(widget) > Reach(found)) found = widget;
			}
			return found;
		}

		// How far a widget takes the pointer, of several that name the same input: shown and not covered (2), shown (1).
		int Reach(Component widget) {
			if (widget == null) return -1;
			return !(widget is Behaviour ? ((Behaviour)widget).isActiveAndEnabled : widget.gameObject.activeInHierarchy) ? 0 : CoveredBy(widget) == null ? 2 : 1;
		}

		// What "Type.path" names (a field path, as Member takes it) and its owner: the i-th active component's with an index,
		// without one the shown one's of the type's (as Button takes it); null if none is active.
		public object Held(string typeName, string path, out Component owner) {
			owner = Active(typeName);
			object held = Member(owner, path);
			for (int i = 1; !typeName.EndsWith("]") && Active(typeName + "[" + i + "]") != null; i++) {
				Component each = Active(typeName + "[" + i + "]");
				object other = Member(each, path);
				if (Reach(other as Component ?? (other as GameObject)?.transform) > Reach(held as Component ?? (held as GameObject)?.transform)) {
					owner = each;
					held = other;
				}
			}
			return held;
		}

		// The modal's button whose choice (as it was last opened) is the signal.
		bool ModalChoice(Component modal, string signal, out Selectable widget) {
			widget = null;
			for (int choice = 1; choice <= 2; choice++) {
				if ((string)Member(modal, "choice" + choice) == signal) widget = Calling(modal, "SelectChoice" + choice);
			}
			return widget != null;
		}
	}
}
