using Common;
using Common.Query;
using Game;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Saves the campaign (ModelCenter and EventsSystem) into named files and loads it back in the steps of the load sequence:
// Load (file chosen) -> ProcessLoadCandidates (candidates, before they are initialized) -> ProcessLoad (district manager,
// once the districts exist) -> ProcessLoadAfterMapLoaded (districts' state, candidates' staff, issues and bonuses,
// campaign and events).
public class PersistenceManagerController : PersistenceManagerControllerBase
{
	private const string SAVE_FOLDER = "Saves";
	private const string SAVE_EXTENSION = ".sav";

	// the save being loaded, kept through the steps of the load sequence
	private JsonStream loadingStream;

	public override void InitializePersistenceManager(PersistenceManagerViewModel persistenceManager)
	{
	}

	#region Save slots

	private static string SaveDirectory
	{
		get { return Path.Combine(Application.persistentDataPath, SAVE_FOLDER); }
	}

	private static string GetPath(string name)
	{
		return Path.Combine(SaveDirectory, name + SAVE_EXTENSION);
	}

	// saves, the most recent first
	private static List<string> GetSaveNames()
	{
		List<string> names = new List<string>();
		if (!Directory.Exists(SaveDirectory))
		{
			return names;
		}

		FileInfo[] files = new DirectoryInfo(SaveDirectory).GetFiles("*" + SAVE_EXTENSION);
		System.Array.Sort(files, CompareSaves);
		for (int i = 0; i < files.Length; ++i)
		{
			names.Add(Path.GetFileNameWithoutExtension(files[i].Name));
		}
		return names;
	}

	// the newer first, then by name
	private static int CompareSaves(FileInfo a, FileInfo b)
	{
		int newer = b.LastWriteTimeUtc.CompareTo(a.LastWriteTimeUtc);
		return newer != 0 ? newer : string.Compare(a.Name, b.Name);
	}

	public static int SlotCount
	{
		get { return GetSaveNames().Count; }
	}

	public static string GetName(int index)
	{
		return GetSaveNames()[index];
	}

	public static bool HasFile(string name)
	{
		return !string.IsNullOrEmpty(name) && File.Exists(GetPath(name));
	}

	public static void DeleteSave(string name)
	{
		if (HasFile(name))
		{
			File.Delete(GetPath(name));
		}
	}

	#endregion

	#region Commands

	public override void Save(PersistenceManagerViewModel persistenceManager, string arg)
	{
		Assertion.AssertNotEmpty(arg);
		persistenceManager.FileName = arg;

		JsonStream stream = new JsonStream();
		persistenceManager.Write(stream);

		Directory.CreateDirectory(SaveDirectory);
		File.WriteAllText(GetPath(arg), stream.ToJson());
	}

	public override void Load(PersistenceManagerViewModel persistenceManager, string arg)
	{
		Assertion.Assert(HasFile(arg), "Save not found: " + arg);
		persistenceManager.FileName = arg;
		loadingStream = new JsonStream(File.ReadAllText(GetPath(arg))) { Container = Container };
	}

	public override void ProcessLoadCandidates(PersistenceManagerViewModel persistenceManager)
	{
		// the candidates' own values: CandidatesManagerController.InitializeCandidates gives them default issues and staff,
		// which take the saved ones' values once the map is loaded
		CandidatesManagerViewModel candidatesManager = persistenceManager.ModelCenter.CandidatesManager;
		JsonStream stream = ResolveLoadingStream(persistenceManager);
		candidatesManager.ClearLoadedCandidates();
		stream.DeepSerialize = false;
		candidatesManager.LoadedCandidates.AddRange(stream.ReadArray<CandidateViewModel>(null, "ModelCenter", "CandidatesManager", "Candidates"));
		stream.DeepSerialize = true;
	}

	public override void ProcessLoad(PersistenceManagerViewModel persistenceManager)
	{
		// the setup values only: the model center's and the district manager's own values, not the models they hold
		JsonStream stream = ResolveLoadingStream(persistenceManager);
		ModelCenterViewModel modelCenter = persistenceManager.ModelCenter;
		stream.DeepSerialize = false;
		stream.ReadInto(modelCenter, "ModelCenter");
		stream.ReadInto(modelCenter.DistrictsManager, "ModelCenter", "DistrictsManager");
		stream.DeepSerialize = true;
	}

	public override void ProcessLoadAfterMapLoaded(PersistenceManagerViewModel persistenceManager)
	{
		JsonStream stream = ResolveLoadingStream(persistenceManager);
		ModelCenterViewModel modelCenter = persistenceManager.ModelCenter;

		// the districts of the map exist: each saved one is read into its counterpart (same Identifier)
		stream.ReadArray(modelCenter.DistrictsManager.CurrentMapDistricts, "ModelCenter", "DistrictsManager", "CurrentMapDistricts");
		// a district's bonuses are read without their data (the districts file's, not saved): each gets it again by id
		foreach (DistrictViewModel district in modelCenter.DistrictsManager.CurrentMapDistricts)
		{
			Game.DistrictData data = Game.CoreUtils.GetDistrictData(modelCenter.DistrictsManager.SelectedDistrictSet, district.Identifier);
			foreach (CandidateBonusViewModel bonus in district.Bonuses)
			{
				bonus.Data = FindBonusData(data, bonus.Id);
			}
		}
		ProcessLoadCandidatesAfterMapLoaded(stream, modelCenter);
		stream.ReadInto(modelCenter.CandidatesManager.CampaignManager, "ModelCenter", "CandidatesManager", "CampaignManager");
		stream.ReadInto(persistenceManager.EventsSystem, "EventsSystem");
		// an event entry is saved without its data (the event data center's): each gets it again by its event id
		EventsSystemViewModel eventsSystem = persistenceManager.EventsSystem;
		foreach (EventEntryViewModel entry in eventsSystem.Entries)
		{
			entry.Data = eventsSystem.DataCenter.Find(entry.EventId);
		}
		foreach (EventEntryViewModel entry in eventsSystem.ForcedEntries)
		{
			entry.Data = eventsSystem.DataCenter.Find(entry.EventId);
		}

		loadingStream = null;
	}

	#endregion

	// Setup gave the loaded candidates default staff and issues (their staff tokens bound to them): each takes the values
	// of the saved one at its place, as a fresh game's setup moves its staff to the starting district now. Bonuses and
	// staff history as saved; a bonus is saved without its data (the game's data files'): it gets it again by id.
	private static void ProcessLoadCandidatesAfterMapLoaded(JsonStream stream, ModelCenterViewModel modelCenter)
	{
		ModelCollection<CandidateViewModel> candidates = modelCenter.CandidatesManager.Candidates;
		for (int c = 0; c < candidates.Count; ++c)
		{
			CandidateViewModel candidate = candidates[c];
			string index = c.ToString();
			for (int i = 0; i < candidate.StaffList.Count; ++i)
			{
				stream.ReadInto(candidate.StaffList[i], "ModelCenter", "CandidatesManager", "Candidates", index, "StaffList", i.ToString());
			}
			for (int i = 0; i < candidate.Issues.Count; ++i)
			{
				stream.ReadInto(candidate.Issues[i], "ModelCenter", "CandidatesManager", "Candidates", index, "Issues", i.ToString());
			}

			candidate.Bonuses.Clear();
			candidate.Bonuses.AddRange(stream.ReadArray<CandidateBonusViewModel>(null, "ModelCenter", "CandidatesManager", "Candidates", index, "Bonuses"));
			foreach (CandidateBonusViewModel bonus in candidate.Bonuses)
			{
				// a captured district's bonus, or a trait or flaw (saved under its entry's id)
				CandidateBonusViewModel districtBonus = FindDistrictBonus(modelCenter, bonus.Id);
				if (districtBonus != null)
				{
					bonus.Data = districtBonus.Data;
				}
				else
				{
					IQueryRequest request = QuerySystem.Start("GetBonusEntry");
					request.AddParameter("Id", bonus.Id);
					bonus.Data = QuerySystem.Complete<BonusEntryData>(request).Bonus;
				}
			}

			candidate.StaffHistory.Clear();
			candidate.StaffHistory.AddRange(stream.ReadArray<StaffViewModel>(null, "ModelCenter", "CandidatesManager", "Candidates", index, "StaffHistory"));
		}
	}

	private static CandidateBonusData FindBonusData(Game.DistrictData data, string id)
	{
		foreach (CandidateBonusData bonus in data.Bonuses)
		{
			if (bonus.Id == id)
			{
				return bonus;
			}
		}
		Assertion.Assert(false, "District bonus not found: " + id);
		return null;
	}

	// null if no district has it
	private static CandidateBonusViewModel FindDistrictBonus(ModelCenterViewModel modelCenter, string id)
	{
		foreach (DistrictViewModel district in modelCenter.DistrictsManager.CurrentMapDistricts)
		{
			foreach (CandidateBonusViewModel bonus in district.Bonuses)
			{
				if (bonus.Id == id)
				{
					return bonus;
				}
			}
		}
		return null;
	}

	private JsonStream ResolveLoadingStream(PersistenceManagerViewModel persistenceManager)
	{
		if (loadingStream == null)
		{
			Load(persistenceManager, persistenceManager.FileName);
		}
		return loadingStream;
	}
}
