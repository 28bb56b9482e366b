// The developer tools' jobs (J1, J8, J9, J10): the main scene with each tool's object placed as the start's arguments
// place it (a developer's scene), run on the frame loop to the tool's result.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeveloperToolJobs {
	[Fact]
	public void J1_GeneticOptimizationPlaysAiGamesAndWritesTheFitterScorerSet() {
		// one-day AI-vs-AI campaigns, two individuals a generation, one generation
		using (new Variables("AiOptimizationMode", "true", "AiOptimizationAssessmentEnabled", "true", "Player1Type", "AI", "NumberOfDays", "1")) {
			string dir = Play.NewDataPath();
			Play play = Play.Built("--add", "QuickSetupView districtSetId=" + World.Island + " startingDistrict=District3",
				"--add", "AiOptimizationController gaProcess.populationSize=2 individualXmlDirectory=\"" + dir + "\" maxGeneration=1");
			string labels = Play.Log(() => {
				play.Until("GenerationAssessed", 300);
				play.Seconds(1);
			});
			// Two individuals in one generation play two campaigns, so the count ends twice.
			Assert.Equal(2, play.Signals.Count(s => s == "AiOptimizationElectionCountDone"));
			Assert.Contains("[GUI] Generation: 0", labels); // the tool's OnGUI labels
			Assert.Contains("[GUI] Generation: 1", labels);
			// Single() requires the tool to have written exactly one XML file into the fresh
			// directory.
			XElement fittest = XDocument.Load(Directory.GetFiles(dir, "*.xml").Single()).Root.Element("ScorerSet");
			Assert.True(float.Parse((string)fittest.Attribute("fitness")) > 1f); // fitter than the Standard set it started from
			Assert.NotEqual("Standard", (string)fittest.Attribute("id"));
			Assert.NotEmpty(fittest.Elements("Scorer"));
		}
	}

	[Fact]
	public void J8_ActionsAreTrackedAndTheCountPostsACompleteTelemetryFormToTheStatsServer() {
		// Port 0 lets the system pick a free port; the listener is stopped so the stats server can
		// bind that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0); // a free port for the stats server
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string forms = Path.Combine(Play.NewDataPath(), "forms.txt");
		using HttpListener server = StatsServer.Program.Start(port, forms);
		Play play = Play.Title("--add", "DataTrackerView loginURL=http://127.0.0.1:" + port + "/server/collect.php");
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
			// This waits up to 1000 frames of 10 ms, about ten seconds, for a form ending in a
			// blank line, the mark of a completed post.
			for (int i = 0; i < 1000 && !(File.Exists(forms) && File.ReadAllText(forms).EndsWith("\n\n")); i++) {
				HostLoop.Frame();
				Thread.Sleep(10);
			}
		});
		// The game's log must not show a form field without a value.
		Assert.DoesNotContain("Cannot find value in key", log);
		Assert.Equal("", play.Errors.ToString());
		// Blank lines separate forms in the file; without them, 42 lines remain, one for each
		// field.
		string[] form = File.ReadAllLines(forms).Where(l => l.Length > 0).ToArray(); // as the server received it
		Assert.Equal(42, form.Length);
		Assert.Contains("id=" + campaign, form);
		Assert.Contains("name=" + play.Human.Name, form);
		Assert.Contains("island=" + play.ModelCenter.DistrictsManager.SelectedDistrictSet, form);
		Assert.Contains("win=Win", form);
		Assert.Contains("action_raise_funds=1", form);
		Assert.Contains("build_number=1.0.0", form);

		UnityEngine.Input.Type(KeyCode.LeftShift, KeyCode.M); // the developer's dump of the tracker
		// Single() requires this dump to be the only text file in the persistent data path.
		string dump = File.ReadAllText(Directory.GetFiles(Application.persistentDataPath, "*.txt").Single());
		Assert.Contains("RaiseFunds", dump);
	}

	[Fact]
	public void J9_TheTestEventOpensFirstAndTheEventsMenuOpensAnyEvent() {
		using (new Variables("EventTestingEnabled", "true", "EventToTest", "TvInterview")) {
			Play play = Play.Title("--add", "EventsMenuView gridContainer.rowPrefab=GridRow+EventRowEntry");
			play.Send("RequestQuickPlay");
			play.Until("StartAiControl", 60);
			Assert.Contains("OpenEventsMenu", play.Signals);
			EventsSystemViewModel events = play.Scene.Get<EventWindow>().EventsSystem;
			Assert.Equal("TvInterview", events.CurrentEvent.EventId); // the day's event is the one under test

			EventsMenuView menu = play.Scene.Get<EventsMenuView>();
			Common.GridContainer grid = Play.Field<Common.GridContainer>(menu, "gridContainer");
			Common.GridRow[] rows = Enumerable.Range(0, grid.RowCount).Select(grid.GetRowAt).ToArray();
			// The menu lists only enabled events, in ordinal order of their ids.
			Assert.Equal(play.Scene.Get<EventDataCenter>().Entries.Where(e => e.Enabled).Select(e => e.EventId).OrderBy(id => id, StringComparer.Ordinal), rows.Select(r => r.Id));
			Component pothole = rows.Single(r => r.Id == "PotholeCrisis").GetComponent(typeof(GameSignals).Assembly.GetType("Game.EventRowEntry"));
			Assert.Contains(pothole.GetComponentsInChildren<Text>(), t => t.text == "PotholeCrisis");
			play.Send("EventsMenuView.filterField=pothole"); // typed in the filter field, then applied
			play.Send("EventsMenuView.ApplyFilter");
			Assert.Equal(new[] { "PotholeCrisis" }, rows.Where(r => r.gameObject.activeSelf).Select(r => r.Id));
			// With the filter on, only one row is shown, so there is no second row to load.
			Assert.Equal("No EventRowEntry[1] shows now; nothing done.", Play.Log(() => Host.Program.Type(play.Scene, "EventRowEntry[1].Load")).Trim());
			play.Send("EventsMenuView.filterField="); // the filter cleared
			play.Send("EventsMenuView.ApplyFilter");
			Assert.True(play.Scene.Shown(pothole)); // as Look lists it
			// With the filter cleared, EventRowEntry[1] again resolves to the second row.
			Assert.Same(rows[1].gameObject, Host.MainScene.Active("EventRowEntry[1]").gameObject); // the second row shown
			play.Send("EventsMenuView.filterField=pothole");
			play.Send("EventsMenuView.ApplyFilter");
			play.Send("EventRowEntry.Load"); // the row shown, not a filtered-out one: a row's button goes with it
			Assert.Equal("PotholeCrisis", events.CurrentEvent.EventId);
			play.Until("CloseEventsMenu", 1); // the menu closes: its rows gone from the screen, and from the pointer
			Assert.False(play.Scene.Shown(pothole));
			// Type returns false when no shown row has the button.
			Assert.False(Host.Program.Type(play.Scene, "EventRowEntry.Load"));
		}
	}

	[Fact]
	public void J10_QuickSetupStartsAGameOnItsMapAndHqWithoutTheSetupPanels() {
		Play play = Play.Built("--add", "QuickSetupView districtSetId=" + World.Island + " startingDistrict=District3");
		play.Until("GameSetupFinished", 30);
		Assert.Equal(World.Island, play.ModelCenter.DistrictsManager.SelectedDistrictSet);
		Assert.Equal("District3", play.Human.StartingDistrict);
		// Every staff member starts at the quick setup's HQ.
		Assert.All(play.Human.StaffList, s => Assert.Equal("District3", s.CurrentDistrict));
		Assert.DoesNotContain("OpenTitleScreen", play.Signals);
		Assert.Equal("", play.Errors.ToString());
	}
}
