// The tutorials' part of the scene: the tutorial scenes' objects.
//
// The tutorial manager loads a tutorial set's scene by the set's name ("Tutorial.WorldMap") and unloads it on
// UnloadTutorial. When the game loads one (SceneManager.sceneLoaded) its objects are built here as Build() builds the main
// scene's, under a root object of the scene's name (the unload destroys it): the tutorial panel (TutorialPanelBehaviour:
// its cover, its graphic root, and the done signal where the flow waits for one, "Tutorial.WorldMap.Done") holding the
// set's pages (TutorialSetPanel: the header "Tutorial/WorldMap" and the pages "Tutorial/WorldMap.1", ".2"... the terms have),
// its buttons: Next, Previous and the close button (CloseTutorial). While its cover is raised it takes every other click
// (MainScene.CoveredBy).
using System.Collections.Generic;
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host {
	public sealed partial class MainScene {
		const string TutorialScene = "Tutorial.";

		void TutorialSceneLoaded(Scene scene, LoadSceneMode mode) {
			if (!scene.name.StartsWith(TutorialScene)) return;
			string set = scene.name.Substring(TutorialScene.Length);
			GameObject root = new GameObject(scene.name);
			root.SetActive(false);

			GameObject panel = NewChild(root, "TutorialPanel");
			Component behaviour = panel.AddComponent(TypeNamed("Game.TutorialPanelBehaviour"));
			GameObject graphic = NewChild(panel, "GraphicRoot");
			SetField(behaviour, "graphicRoot", graphic.transform);
			SetField(behaviour, "cover", NewChild(panel, "Cover").AddComponent<Image>());
			if (GameSignals.HasSignal(scene.name + ".Done")) SetField(behaviour, "doneSignalName", scene.name + ".Done");

			Component pages = graphic.AddComponent(TypeNamed("Game.TutorialSetPanel"));
			List<object> sequence = new List<object>();
			for (int n = 1; ; n++) {
				string page = set + "." + n;
				if (LocalizationCenter.GetTranslation("Tutorial/" + page) == "Tutorial/" + page) break; // a term the file doesn't have
				sequence.Add(Data(TypeNamed("Game.TutorialSequenceData"), "textId", page, "sequenceNumber", n, "sequenceDisplay", SequenceDisplay(graphic, "Page" + n)));
			}
			SetField(pages, "headerTextId", set);
			SetField(pages, "sequence", sequence);
			SetField(pages, "headerLabel", NewChild(graphic, "Header").AddComponent<Text>());
			SetField(pages, "fixedSequenceDisplay", SequenceDisplay(graphic, "PageNumber"));
			SetField(pages, "tutorialTextLabel", NewChild(graphic, "Text").AddComponent<Text>());
			SetField(pages, "nextButton", NewChild(graphic, "NextButton"));
			SetField(pages, "dummyEventSystem", NewChild(graphic, "DummyEventSystem"));
			PlaceSignalButtons(root); // its close button
			SceneEvents(root); // its pages' buttons
			root.SetActive(true);
		}

		// A page number's display and its label.
		static Component SequenceDisplay(GameObject parent, string name) {
			Component display = NewChild(parent, name).AddComponent(TypeNamed("Game.TutorialSequenceDisplay"));
			SetField(display, "numberLabel", NewChild(display.gameObject, "Number").AddComponent<Text>());
			return display;
		}

		// The open tutorial's header and page, as the player reads them (null if none is open).
		public static string OpenTutorial() {
			Component pages = Active("TutorialSetPanel");
			return pages == null ? null : Label(pages, "headerLabel") + ": " + Label(pages, "tutorialTextLabel");
		}

		static string Label(Component owner, string field) { return ((Text)FieldNamed(owner.GetType(), field).GetValue(owner)).text; }
	}
}
