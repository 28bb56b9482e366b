// The Q-learning jobs (J2-J5): the action-value networks learning from the game's actions, the Q-learning AI, the offline fit
// from the Q tables and the SQLite database service, with the game variables that turn them on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Common.Query;
using Delver;
using Game;
using UnityEngine;
using Velnotra;
using Xunit;

public class QLearningJobs {
	[Fact]
	public void J2_EachActionTrainsTheRewardModelsNetworksWhichAreSavedAndLoadedBack() {
		using (new Variables("DatabaseEnabled", "true", "UpdateQTable", "true")) {
			Play play = Play.HumanTurn();
			string file = Path.Combine(Application.persistentDataPath, "Harass.xml"); // the scene's networks folder
			foreach (string model in new[] { "FundsSource", "JustBailiwick", "FullyOwned", "Harass", "Secure" }) {
				Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, model + ".xml")), model); // made new and written
			}
			string written = File.ReadAllText(file);
			NeuralNetwork harass = World.Query<NeuralNetwork>("GetActionsQNetwork", "Name", "Harass");
			NeuralNetwork untrained = NeuralNetwork.Copy(harass);

			StaffViewModel staff = play.Human.StaffList.First(s => s.Type != StaffType.Candidate);
			DistrictViewModel d = play.District(staff.CurrentDistrict);
			d.FindReputation(play.Human.Identifier).Value = d.Population / 2; // voters left to win at HQ
			play.Send("SelectStaff StaffViewModel=" + staff.Identifier);
			play.Send("RequestBribe");
			play.Send("BribeView.budgetHandler.budgetSlider=3000");
			play.Send("BribeView.ExecuteDoBribe");
			// more actions, as the action views announce them: 39 in all fill the replay buffer (20) and learn 20 times, then save
			for (int i = 0; i < 38; i++) Act("Rally", play.Human, d);
			Drain();
			Assert.Equal(5, play.Signals.Count(s => s == "SaveQNetwork"));
			Assert.NotEqual(written, File.ReadAllText(file));
			Assert.NotEqual(Outputs(untrained, play.Human, d), Outputs(harass, play.Human, d));

			// learnt after the save: kept when the game quits. The opponent's reputation here rises during the action, where it
			// was low before each action learnt: the network learns from the states before, its weights on it stay as they are
			float[] opponentReputationWeights = FirstLayerWeights(harass, 2);
			CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Rally", play.Human, d);
			d.FindReputation(play.Human.Opponent.Identifier).Value = d.Population / 2;
			CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Rally", play.Human, d);
			Drain();
			Assert.Equal(opponentReputationWeights, FirstLayerWeights(harass, 2));
			Application.Quit();
			HostLoop.Frame();
			NeuralNetwork loaded = World.Query<NeuralNetwork>("GetActionsQNetworkFromFile", "Name", "Harass");
			Assert.NotSame(harass, loaded);
			Assert.Equal(Outputs(harass, play.Human, d), Outputs(loaded, play.Human, d));
		}
	}

	[Fact]
	public void J3_TheQLearningAiRaisesItsExploitationAndPlaysItsTurnOnTheActionValues() {
		// the training scene's AI handler: the second candidate on the Q-learning strategy and its scorer set
		Play play = Play.Title("--set", "AiHandlerView.aiStrategies=StandardStrategy,QTableTrainingStrategy", "--set", "AiHandlerView.scorerIds=Standard,QLearning");
		AiStrategy q = Play.Field<AiStrategy[]>(play.Scene.Get<AiHandlerView>(), "aiStrategies")[1];

		play.Send("RequestQuickPlay");
		play.Until("GameSetupFinished", 30);
		play.Until("StartAiControl", 60);
		Assert.Equal(GameVariablesQuery.GetFloat("Player1ExploitationRate") * 1.02f, Play.Field<float>(q, "exploitationRate"));
		play.EndTurn();
		play.Until("DayEnded", 300);
		Assert.Contains(play.Signals.Skip(play.Signals.IndexOf("EndTurnRequested")), s => s.StartsWith("Execute") && s != "ExecuteMove" && s != "ExecuteRaiseFunds");
		IDictionary generators = Play.Field<IDictionary>(q, "generatorsMap"); // one a reward model: the turn's read their network's Q-values
		Assert.Contains(generators.Values.Cast<object>(), g => Play.Field<NeuralNetwork>(g, "neuralNetwork") != null);
	}

	[Fact]
	public void J4_TheRegressionFitsANetworkToTheRecordedQValuesOfItsRewardModel() {
		string db = Database();
		string[] states = {
			"Reputation(0); OpponentReputation(1); MatchingConcern(2); TotalConcern(1); FundsPatron(0); InfluencePatron(1); PopularityPatron(0); Scandal(0,N); OpponentScandal(1,Y)",
			"Reputation(1); OpponentReputation(1); MatchingConcern(2); TotalConcern(1); FundsPatron(0); InfluencePatron(1); PopularityPatron(0); Scandal(0,N); OpponentScandal(1,Y)",
			"Reputation(2); OpponentReputation(0); MatchingConcern(1); TotalConcern(2); FundsPatron(1); InfluencePatron(0); PopularityPatron(2); Scandal(1,Y); OpponentScandal(0,N)",
		};
		using (Connection c = new Velnotra.Mono.MonoDatabase(db).RequestConnection()) {
			c.Open();
			c.Begin();
			Update(states[0], states[1], "Rally", "Harass", 1f, 0.5f).Execute(c); // 0.5
			Update(states[1], states[2], "Bribe", "Harass", 2f, 0.5f).Execute(c); // 1
			Update(states[2], states[0], "Fabricate", "Harass", 0.5f, 0.5f).Execute(c); // 0.5
			Update(states[0], states[2], "RaiseFunds", "Harass", 3f, 0.5f).Execute(c); // left out
			Update(states[0], states[2], "Rally", "Secure", 3f, 0.5f).Execute(c); // another reward model's
			c.Commit();
		}

		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			Play.Built("--add", "QTableRegression dbPath=\"" + db + "\" rewardModel=Harass");
			HostLoop.RunUntil(() => log.ToString().Contains("Finished"), 3000);
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("Data Loaded: 3", log.ToString());
		MatchCollection predictions = Regex.Matches(log.ToString(), @"^\d+\. (\w+) (\S+) : (\S+)$", RegexOptions.Multiline);
		Assert.Equal(new[] { "Bribe", "Fabricate", "Rally" }, predictions.Select(m => m.Groups[1].Value).OrderBy(a => a));
		Assert.All(predictions, m => Assert.InRange(float.Parse(m.Groups[3].Value) - float.Parse(m.Groups[2].Value), -0.4f, 0.4f));
	}

	[Fact]
	public void J5_TheDatabaseCenterRecordsQTableUpdatesInSqliteAndRollsBackAFailedTransaction() {
		using (new Variables("DatabaseEnabled", "true")) {
			Play play = Play.Title();
			// the Q tables (the shipped file) where the database center looks (the player's data folder)
			File.Copy(Path.Combine(Application.streamingAssetsPath, "PoliticalAnimals.velnotra"), Path.Combine(Application.persistentDataPath, "PoliticalAnimals.velnotra"));
			play.Dispatch(GameSignals.EXECUTE_TRANSACTION, "Transaction", Update("A", "B", "Bribe", "Harass", 2f, 0.5f)); // 0 -> 1
			play.Dispatch(GameSignals.EXECUTE_TRANSACTION, "Transaction", Update("A", "B", "Bribe", "Harass", 2f, 0.5f)); // 1 -> 1.5
			play.Dispatch(GameSignals.EXECUTE_TRANSACTION_BY_COMMAND_QUEUE, "Transaction", Update("B", "A", "Rally", "Harass", 1f, 0.5f)); // 0 -> (1 + 1.5) / 2
			Drain();
			play.Dispatch(GameSignals.EXECUTE_NON_QUERY, "Sql", "INSERT INTO state (text_id) VALUES ('kept')");
			play.Dispatch(GameSignals.EXECUTE_TRANSACTION, "Transaction", new Failing());

			using (Connection c = QuerySystem.Query<Connection>("RequestConnection")) {
				c.Open();
				Assert.Equal(new[] { "1|A", "2|B" }, Rows(c, "SELECT id, text_id FROM qstate ORDER BY id"));
				Assert.Equal(new[] { "1|Bribe|Harass|1.5", "2|Rally|Harass|1.25" }, Rows(c, "SELECT state_id, action, reward_model, value FROM qstate_action ORDER BY state_id"));
				Assert.Equal(new[] { "1|2|Bribe", "2|1|Rally" }, Rows(c, "SELECT from_state, to_state, action FROM qstate_transition ORDER BY from_state"));
				List<string> states = Rows(c, "SELECT text_id FROM state");
				Assert.Contains("kept", states);
				Assert.DoesNotContain("lost", states);
			}
			Assert.Contains("no such table: nowhere", play.Errors.ToString());
		}
	}

	// A transaction that writes, then fails.
	sealed class Failing : Transaction {
		public void Execute(Connection conn) {
			conn.ExecuteNonQuery("INSERT INTO state (text_id) VALUES ('lost')");
			conn.ExecuteNonQuery("INSERT INTO nowhere (text_id) VALUES ('lost')");
		}
	}

	static List<string> Rows(Connection c, string sql) {
		List<string> rows = new List<string>();
		using (QueryReader r = c.ExecuteQuery(sql)) {
			while (r.Read()) rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(r.GetString)));
		}
		return rows;
	}

	// An action as its view announces it to the Q-learning, before and after it is done.
	static void Act(string action, CandidateViewModel candidate, DistrictViewModel district) {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, action, candidate, district);
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, action, candidate, district);
	}

	// The network's Q-values for the candidate's state in the district, as the trainer feeds it.
	static float[] Outputs(NeuralNetwork network, CandidateViewModel candidate, DistrictViewModel district) {
		NeuralInput input = new NeuralInput();
		GameType("QNetworkTrainer").GetMethod("SetToInput").Invoke(null, new object[] { QStateResolver.ResolveState(candidate, district), input });
		network.Forward(input);
		return Enumerable.Range(0, network.LastOutputLayer.NeuronCount).Select(i => network.LastOutputLayer.GetNeuronAt(i).ForwardUnit.Value).ToArray();
	}

	// The first layer's weights on one of the network's inputs.
	static float[] FirstLayerWeights(NeuralNetwork network, int input) {
		Layer first = Play.Field<List<Layer>>(network, "layers")[0];
		return Enumerable.Range(0, first.NeuronCount).Select(n => Play.Field<Unit[]>(first.GetNeuronAt(n), "weights")[input].Value).ToArray();
	}

	// The work queued on the game's background queue done.
	static void Drain() {
		for (int i = 0; i < 600 && Common.ThreadedCommandQueue.Instance.QueueCount > 0; i++) Thread.Sleep(100);
		Assert.Equal(0, Common.ThreadedCommandQueue.Instance.QueueCount);
	}

	// A copy of the shipped Q tables (empty) in a folder of its own.
	static string Database() {
		string path = Path.Combine(Play.NewDataPath(), "PoliticalAnimals.velnotra");
		File.Copy(Path.Combine(Application.streamingAssetsPath, "PoliticalAnimals.velnotra"), path);
		return path;
	}

	// The game's Q-table update (current state, next state, action, reward model, reward, learning rate).
	static Transaction Update(string state, string next, string action, string rewardModel, float reward, float learningRate) {
		return (Transaction)Activator.CreateInstance(GameType("UpdateQTableTransaction"), state, next, action, rewardModel, reward, learningRate);
	}

	static Type GameType(string name) { return typeof(GameSignals).Assembly.GetTypes().Single(t => t.Name == name); }
}
