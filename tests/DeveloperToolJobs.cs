// The developer tools' jobs (J1, J8, J9, J10): the main scene with each tool's object added as its developer scene holds
// it, run on the frame loop to the tool's result.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Game;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeveloperToolJobs {
	// The main scene as a developer's scene holds it: the tools' objects there when it starts (woken before the first
	// frame, as the scene's own objects are), the title screen not opened.
	static Play DevScene(Action<Play> tools) {
		Play play = Play.Built();
		tools(play);
		HostLoop.Frame();
		return play;
	}

	// An object of the developer's scene carrying that component (a view shares the scene's view model), its serialized
	// fields set ("field", value...), then woken.
	static Component Tool(Play play, string typeName, params object[] fieldsAndValues) {
		GameObject go = new GameObject(typeName);
		go.SetActive(false);
		go.transform.SetParent(play.Scene.Root.transform, false);
		Type type = typeof(GameSignals).Assembly.GetType(typeName) ?? typeof(GameSignals).Assembly.GetTypes().First(t => t.Name == typeName);
		Component c = go.AddComponent(type);
		for (int i = 0; i < fieldsAndValues.Length; i += 2) MainScene.SetField(c, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
		ViewBase view = c as ViewBase;
		if (view != null) {
			view._ForceResolveViewModel = true;
			view._resolveName = view.ViewModelType.Name.Replace("ViewModel", "");
		}
		go.SetActive(true);
		return c;
	}

	static T Label<T>(Component owner, string name) where T : Component {
		GameObject go = new GameObject(name);
		go.transform.SetParent(owner.transform, false);
		return go.AddComponent<T>();
	}

	[Fact]
	public void J1_GeneticOptimizationPlaysAiGamesAndWritesTheFitterScorerSet() {
		// one-day AI-vs-AI campaigns, two individuals a generation, one generation
		using (new Variables("AiOptimizationMode", "true", "AiOptimizationAssessmentEnabled", "true", "Player1Type", "AI", "NumberOfDays", "1")) {
			string dir = Play.NewDataPath();
			Play play = DevScene(p => {
				Component ga = Tool(p, "MultiFrameGeneticAlgorithm.MultiFrameGeneticAlgorithmProcess", "populationSize", 2);
				Tool(p, "QuickSetupView", "districtSetId", World.Island, "startingDistrict", "District3");
				Tool(p, "Game.AiOptimizationController", "gaProcess", ga, "modelCenterView", p.Scene.Get<ModelCenterView>(),
					"individualXmlDirectory", dir, "maxGeneration", 1);
			});
			play.Until("GenerationAssessed", 300);
			Assert.Equal(2, play.Signals.Count(s => s == "AiOptimizationElectionCountDone"));
			XElement fittest = XDocument.Load(Directory.GetFiles(dir, "*.xml").Single()).Root.Element("ScorerSet");
			Assert.True(float.Parse((string)fittest.Attribute("fitness")) > 1f); // fitter than the Standard set it started from
			Assert.NotEqual("Standard", (string)fittest.Attribute("id"));
			Assert.NotEmpty(fittest.Elements("Scorer"));
		}
	}

	[Fact]
	public void J8_ActionsAreTrackedAndTheCountSendsACompleteTelemetryForm() {
		Play play = DevScene(p => Tool(p, "DataTrackerView", "gameTrackerView", p.Scene.Get<GameTrackerView>()));
		play.Scene.OpenTitleScreen();
		play.Seconds(2);
		play.Send("RequestQuickPlay");
		play.Until("StartAiControl", 60);
		Guid campaign;
		Assert.True(Guid.TryParse(play.ModelCenter.CampaignId, out campaign));

		StaffViewModel staff = play.Human.StaffList.First(s => s.Type != StaffType.Candidate);
		play.Send("SelectStaff StaffViewModel=" + staff.Identifier);
		play.Send("RequestRaiseFunds");
		play.Send("RaiseFundsView.ExecuteDoRaiseFunds");
		GameEventViewModel tracked = play.Scene.Get<GameTrackerView>().GameTracker.GameEvents.Last();
		Assert.Equal("RaiseFunds", tracked.FindProperty("ActionName").Value);
		Assert.Equal(play.Human.Identifier, tracked.FindProperty("CandidateId").Value);

		string log = Play.Log(() => {
			play.Dispatch(GameSignals.ELECTION_COUNT_DONE, "Candidate1Votes", 500, "Candidate2Votes", 400, "TotalVoters", 1000); // as the election view does
			play.Seconds(1);
		});
		Assert.DoesNotContain("Cannot find value in key", log);
		Assert.Equal("", play.Errors.ToString());

		UnityEngine.Input.Type(KeyCode.LeftShift, KeyCode.M); // the developer's dump of the tracker
		string dump = File.ReadAllText(Directory.GetFiles(Application.persistentDataPath, "*.txt").Single());
		Assert.Contains("RaiseFunds", dump);
	}

	[Fact]
	public void J9_TheTestEventOpensFirstAndTheEventsMenuOpensAnyEvent() {
		using (new Variables("EventTestingEnabled", "true", "EventToTest", "TvInterview")) {
			RectTransform list = null;
			Play play = DevScene(p => {
				GameObject row = new GameObject("EventRow"); // the rows' prefab
				row.transform.SetParent(p.Scene.Prefabs.transform, false);
				row.AddComponent<Common.GridRow>();
				Component entry = row.AddComponent(typeof(GameSignals).Assembly.GetType("Game.EventRowEntry"));
				foreach (string label in new[] { "eventIdLabel", "eventHeaderLabel", "eventTextLabel" }) MainScene.SetField(entry, label, Label<Text>(entry, label));
				Component grid = Tool(p, "Common.GridContainer", "rowPrefab", row.GetComponent<Common.GridRow>());
				MainScene.SetField(grid, "rowsParent", list = Label<RectTransform>(grid, "Rows"));
				Tool(p, "EventsMenuView", "gridContainer", grid, "filterField", Label<InputField>(grid, "Filter"));
			});
			play.Scene.OpenTitleScreen();
			play.Seconds(2);
			play.Send("RequestQuickPlay");
			play.Until("StartAiControl", 60);
			Assert.Contains("OpenEventsMenu", play.Signals);
			EventsSystemViewModel events = play.Scene.Get<EventWindow>().EventsSystem;
			Assert.Equal("TvInterview", events.CurrentEvent.EventId); // the day's event is the one under test

			Common.GridRow[] rows = list.GetComponentsInChildren<Common.GridRow>(true);
			Assert.Equal(play.Scene.Get<EventDataCenter>().Entries.Where(e => e.Enabled).Select(e => e.EventId).OrderBy(id => id, StringComparer.Ordinal), rows.Select(r => r.Id));
			Component pothole = rows.Single(r => r.Id == "PotholeCrisis").GetComponent(typeof(GameSignals).Assembly.GetType("Game.EventRowEntry"));
			Assert.Contains(pothole.GetComponentsInChildren<Text>(), t => t.text == "PotholeCrisis");
			play.Send("EventsMenuView.filterField=pothole"); // typed in the filter field, then applied
			play.Send("EventsMenuView.ApplyFilter");
			Assert.Equal(new[] { "PotholeCrisis" }, rows.Where(r => r.gameObject.activeSelf).Select(r => r.Id));
			play.Send("EventRowEntry.Load"); // the row shown
			Assert.Equal("PotholeCrisis", events.CurrentEvent.EventId);
			Assert.Contains("CloseEventsMenu", play.Signals);
		}
	}

	[Fact]
	public void J10_QuickSetupStartsAGameOnItsMapAndHqWithoutTheSetupPanels() {
		Play play = DevScene(p => Tool(p, "QuickSetupView", "districtSetId", World.Island, "startingDistrict", "District3"));
		play.Until("GameSetupFinished", 30);
		Assert.Equal(World.Island, play.ModelCenter.DistrictsManager.SelectedDistrictSet);
		Assert.Equal("District3", play.Human.StartingDistrict);
		Assert.All(play.Human.StaffList, s => Assert.Equal("District3", s.CurrentDistrict));
		Assert.DoesNotContain("OpenTitleScreen", play.Signals);
		Assert.Equal("", play.Errors.ToString());
	}
}
