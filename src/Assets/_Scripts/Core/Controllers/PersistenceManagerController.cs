using Common;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Saves the campaign (ModelCenter and EventsSystem) into named files and loads it back
/// in the steps of the load sequence:
/// Load (file chosen) -> ProcessLoadCandidates (candidates, before they are initialized)
/// -> ProcessLoad (district manager, once the districts exist)
/// -> ProcessLoadAfterMapLoaded (districts' state, campaign and events).
/// </summary>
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
		if (!Directory.Exists(SaveDirectory))
		{
			return new List<string>();
		}

		return new DirectoryInfo(SaveDirectory).GetFiles("*" + SAVE_EXTENSION)
			.OrderByDescending(file => file.LastWriteTimeUtc)
			.ThenBy(file => file.Name)
			.Select(file => Path.GetFileNameWithoutExtension(file.Name))
			.ToList();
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
		// the candidates' own values: CandidatesManagerController.InitializeCandidates gives them their issues and staff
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
		stream.ReadInto(modelCenter.CandidatesManager.CampaignManager, "ModelCenter", "CandidatesManager", "CampaignManager");
		stream.ReadInto(persistenceManager.EventsSystem, "EventsSystem");

		loadingStream = null;
	}

	#endregion

	private JsonStream ResolveLoadingStream(PersistenceManagerViewModel persistenceManager)
	{
		if (loadingStream == null)
		{
			Load(persistenceManager, persistenceManager.FileName);
		}
		return loadingStream;
	}
}
