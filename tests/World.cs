// The campaign the rules tests play on. The main scene is built in code (host's MainScene) for the game's data and
// services (data pools, queries, controllers in the container); then a new one-player campaign on Summer Island is set
// up by the game's own setup commands, in FinalSetupView's order, on view models of its own (away from the scene's panels).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Query;
using Game;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class World {
	public const string Island = "SummerIsland";
	public MainScene Scene;
	public ModelCenterViewModel ModelCenter;
	public CandidatesManagerViewModel Candidates { get { return ModelCenter.CandidatesManager; } }
	/// <summary>
	/// Candidate1 plays the human's turn and Candidate2 the AI's, in every test.
	/// </summary>
	public CandidateViewModel Human { get { return Candidates.Candidate1; } }
	public CandidateViewModel Ai { get { return Candidates.Candidate2; } }

	public static T Ctl<T>() where T : Controller { return GameManager.Container.Resolve<T>(); }

	// A new view model made by its controller, as the game makes them.
	public static T Make<T>() where T : ViewModel {
		foreach (PropertyInfo p in typeof(MainSceneManagerBase).GetProperties()) {
			Controller c = typeof(Controller).IsAssignableFrom(p.PropertyType) ? (Controller)GameManager.Container.Resolve(p.PropertyType, null, true) : null;
			// The first controller whose empty product is a T makes it. CreateEmpty is used only
			// to test the type.
			if (c != null && c.CreateEmpty() is T) return (T)c.Create();
		}
		throw new ArgumentException("No controller makes " + typeof(T).Name);
	}

	public static T Query<T>(string id, params object[] keysAndValues) {
		IQueryRequest request = QuerySystem.Start(id);
		// Arguments come in pairs of key and value. An odd count throws, and a key that isn't a
		// string throws.
		for (int i = 0; i < keysAndValues.Length; i += 2) request.AddParameter((string)keysAndValues[i], keysAndValues[i + 1]);
		return QuerySystem.Complete<T>(request);
	}

	// The scene's objects that hold the game's data and services (the rest are its panels and the views of its own campaign).
	static readonly string[] ServiceTypes = {
		"MainSceneManager", "RandomNumberGenerator", "TimeReferenceManager", "GameVariableSettings", "DistrictsDataManager", "BonusesDataPool",
		"CandidateActionsPool", "StaffStaticDataPool", "CharacterStaticDataPool", "DistrictStaticDataPool", "DifficultyDataPool", "StartingFundsDataPool",
		"OpponentTypeDataManager", "NamesPool", "EventDataCenter", "EventDataQueryHandler", "CandidatesInitializer", "SpritePool", "GameTheme",
		"CampaignManagerView", "GameTrackerView", "AchievementCenterView",
	};

	static MainScene services;

	// The main scene's services, built and run for one frame (data parsed, queries registered) the first time; then
	// (the scene still there) a new container with new controllers, as a new scene manager sets them up.
	static MainScene Services() {
		// Each world gets a new data path, so no saved data from an earlier world is read.
		Application.persistentDataPath = Play.NewDataPath();
		// Unity's == null is true once the root is destroyed, so a destroyed scene is built again.
		if (services != null && services.Root != null) {
			// The container is replaced before the new scene manager is added, so its controllers
			// go into this one.
			GameManager.Container = new GameContainer();
			UnityEngine.Object.DestroyImmediate(services.Root.GetComponentInChildren<MainSceneManager>().gameObject);
			// Parented under the root with local placement kept (false).
			new GameObject("MainSceneManager").AddComponent<MainSceneManager>().transform.SetParent(services.Root.transform, false);
			foreach (ViewBase view in services.Root.GetComponentsInChildren<ViewBase>()) {
				// The views left on the scene put their view models into the new container under
				// the same names.
				GameManager.Container.RegisterInstance(view.ViewModelType, view.ViewModelObject, view._resolveName);
			}
		} else {
			services = MainScene.Build();
			// The children are copied first, because destroying them while iterating the transform
			// would change what is iterated.
			foreach (Transform child in services.Root.transform.Cast<Transform>().ToArray()) {
				if (!child.GetComponents<Component>().Any(c => ServiceTypes.Contains(c.GetType().Name))) UnityEngine.Object.DestroyImmediate(child.gameObject);
			}
			// Destroyed children may still listen to the static signals.
			ForgetDestroyedListeners();
			// One frame lets the kept services parse their data and register their queries.
			HostLoop.Frame();
		}
		// Seeded again for every world, so Unity's random gives the same rolls each time.
		UnityEngine.Random.InitState(Play.Seed);
		return services;
	}

	// The game's signals are static: listeners of objects destroyed (here or by an earlier scene) that never removed
	// themselves (methods, or lambdas of theirs) are dropped, as they would be gone with the program in a run of the game.
	public static void ForgetDestroyedListeners() {
		// The lists are changed in place, so the signals stop calling these listeners.
		foreach (KeyValuePair<Common.Signal.Signal, List<Common.Signal.Signal.SignalListener>> signal in Listeners()) signal.Value.RemoveAll(l => Destroyed(l.Target));
	}

	// Each of the game's signals with its list of listeners, in the order they hear it.
	public static IEnumerable<KeyValuePair<Common.Signal.Signal, List<Common.Signal.Signal.SignalListener>>> Listeners() {
		// The private "listeners" field is read through reflection.
		FieldInfo listeners = typeof(Common.Signal.Signal).GetField("listeners", BindingFlags.Instance | BindingFlags.NonPublic);
		// Only public static fields of GameSignals that hold a Signal are taken.
		foreach (FieldInfo f in typeof(GameSignals).GetFields(BindingFlags.Public | BindingFlags.Static)) {
			Common.Signal.Signal signal = f.GetValue(null) as Common.Signal.Signal;
			if (signal != null) yield return new KeyValuePair<Common.Signal.Signal, List<Common.Signal.Signal.SignalListener>>(signal, (List<Common.Signal.Signal.SignalListener>)listeners.GetValue(signal));
		}
	}

	static bool Destroyed(object target) {
		UnityEngine.Object owner = target as UnityEngine.Object;
		// For a Unity object that isn't a null reference, == null is true once it is destroyed.
		if (!ReferenceEquals(owner, null)) return owner == null;
		if (target == null || !target.GetType().Name.StartsWith("<>")) return false; // a lambda's captures: its "this"
		// The listener is dropped if any of its captured Unity objects is destroyed.
		return target.GetType().GetFields().Any(c => typeof(UnityEngine.Object).IsAssignableFrom(c.FieldType) && !ReferenceEquals(c.GetValue(target), null) && (UnityEngine.Object)c.GetValue(target) == null);
	}

	// The human's HQ is District1.
	public static World New() {
		World w = new World { Scene = Services() };
		ModelCenterViewModel mc = w.ModelCenter = Make<ModelCenterViewModel>();
		mc.CandidatesManager = Make<CandidatesManagerViewModel>();
		mc.DistrictsManager = Make<DistrictsManagerViewModel>();
		mc.CandidatesManager.CampaignManager = Make<CampaignManagerViewModel>();
		// the scene's model views answer these for their own view models; here they answer for this campaign
		QuerySystem.RegisterResolver("GetCandidateViewModel", (r, result) => result.Set(w.Candidates.FindCandidate((string)r.GetParameter("CandidateId"))));
		QuerySystem.RegisterResolver("GetDistrictViewModel", (r, result) => result.Set(w.District((string)r.GetParameter("DistrictId"))));

		// From here on the steps follow FinalSetupView's order. Moving a step makes the campaign
		// differ from the game's.
		Ctl<CandidatesManagerController>().InitializeCandidates(mc.CandidatesManager);
		DistrictsManagerController districts = Ctl<DistrictsManagerController>();
		DistrictSetData set = Query<DistrictSetData>("GetDistrictSetDataById", "Id", Island);
		// Every district of the island's set is added, in the set's order.
		for (int i = 0; i < set.Count; i++) districts.AddDistrict(mc.DistrictsManager, new DistrictDataLocator { DistrictSetId = Island, DistrictId = set.GetAt(i).Id });
		districts.DistributePopulation(mc.DistrictsManager, Island);
		mc.DistrictsManager.SelectedDistrictSet = Island;
		w.Human.StartingDistrict = "District1";

		ModelCenterController setup = Ctl<ModelCenterController>();
		setup.SetOpponentType(mc, mc.OpponentType);
		setup.SetupCandidateStaff(mc, w.Human);
		// Map districts are prepared after the human's staff is set up and before the opponent's.
		districts.PrepareCurrentMapDistricts(mc.DistrictsManager);
		setup.SetupOpponent(mc);
		setup.SetupCandidateStaff(mc, w.Ai);
		setup.PrepareDistrictsReputation(mc);
		setup.PrepareDistrictsScandal(mc);
		setup.PrepareDistrictFunds(mc);
		setup.SetupOpponentBonuses(mc);
		setup.ResolveStartingBonuses(mc);
		setup.SetupCandidatesStartingDistrict(mc);
		setup.MoveAllStaffToStartingDistrict(mc);
		setup.FinalizeSetup(mc);
		// This must come after FinalizeSetup, so setup can't move the turn elsewhere.
		mc.CandidatesManager.CurrentCandidate = w.Human; // the human's turn
		return w;
	}

	// The candidates' traits and starting bonuses taken away, for rules that bonuses change.
	public World WithoutBonuses() {
		Human.Bonuses.Clear();
		Ai.Bonuses.Clear();
		return this;
	}

	public DistrictViewModel District(string id) {
		return ModelCenter.DistrictsManager.FindDistrictInCurrentMap(id);
	}

	// The candidate's staff of that type (the last staff member given the type if none has it).
	public static StaffViewModel Staff(CandidateViewModel candidate, StaffType type) {
		foreach (StaffViewModel s in candidate.StaffList) if (s.Type == type) return s;
		// The list must not be empty. The member is retyped in place, so it no longer counts as
		// its old type.
		StaffViewModel other = candidate.StaffList[candidate.StaffList.Count - 1];
		other.Type = type;
		return other;
	}

	// Sets a district's reputations (candidate 1, candidate 2).
	public DistrictViewModel Reputations(string districtId, int human, int ai) {
		DistrictViewModel d = District(districtId);
		d.FindReputation(Human.Identifier).Value = human;
		d.FindReputation(Ai.Identifier).Value = ai;
		return d;
	}

	public static void Relationship(DistrictViewModel district, CandidateViewModel candidate, int value) {
		// Every patron in the district gets the same value.
		foreach (PatronViewModel p in district.Patrons) p.FindRelationship(candidate.Identifier).Value = value;
	}

	// A bonus as the bonuses XML gives them (type and parameters).
	public static CandidateBonusViewModel Bonus(CandidateBonusType type, params string[] keysAndValues) {
		CandidateBonusViewModel bonus = Make<CandidateBonusViewModel>();
		// The Id joins the type's name with the keys and values; type "X" with ("A", "1") gives
		// "XA1".
		bonus.Id = type.Name + string.Concat(keysAndValues);
		bonus.Type = type.Name;
		// Keys and values come in pairs; an odd count throws.
		for (int i = 0; i < keysAndValues.Length; i += 2) {
			ParameterViewModel parameter = Make<ParameterViewModel>();
			parameter.Key = keysAndValues[i];
			parameter.Value = keysAndValues[i + 1];
			bonus.Parameters.Add(parameter);
		}
		return bonus;
	}

	// Puts the dice the game rolls in the container (Container.Resolve<IRandomNumberGenerator>()).
	public static Dice Roll(params int[] rolls) {
		Dice dice = new Dice(rolls);
		GameManager.Container.RegisterInstance<IRandomNumberGenerator>(dice);
		return dice;
	}
}

// Dice that give the listed rolls in turn (for Range(int, int)), then the lowest value.
sealed class Dice : IRandomNumberGenerator {
	readonly Queue<int> rolls;
	public Dice(int[] rolls) { this.rolls = new Queue<int>(rolls); }
	/// <summary>
	/// Rolls ignore the range. Dice(5) gives 5 for Range(1, 3), then 1 once the queue is empty.
	/// </summary>
	public int Range(int min, int max) { return rolls.Count > 0 ? rolls.Dequeue() : min; }
	public float Range(float min, float max) { return min; }
	public float Value { get { return 0f; } }
}
