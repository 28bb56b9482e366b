using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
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

	[Inject] public CandidateController CandidateController { get; set; }
	[Inject] public StaffController StaffController { get; set; }
	[Inject] public IssueController IssueController { get; set; }
	[Inject] public CandidateBonusController CandidateBonusController { get; set; }
	[Inject] public ParameterController ParameterController { get; set; }
	[Inject] public DistrictController DistrictController { get; set; }
	[Inject] public ConcernController ConcernController { get; set; }
	[Inject] public ReputationController ReputationController { get; set; }
	[Inject] public LastDayActionController LastDayActionController { get; set; }
	[Inject] public PatronController PatronController { get; set; }
	[Inject] public RelationshipController RelationshipController { get; set; }
	[Inject] public ScandalController ScandalController { get; set; }
	[Inject] public PenaltyController PenaltyController { get; set; }
	[Inject] public FundsController FundsController { get; set; }
	[Inject] public ActionCountController ActionCountController { get; set; }
	[Inject] public VisitController VisitController { get; set; }
	[Inject] public EventEntryController EventEntryController { get; set; }
	[Inject] public EventChoiceController EventChoiceController { get; set; }
	[Inject] public EventInstanceController EventInstanceController { get; set; }
	[Inject] public EventCandidateInfoController EventCandidateInfoController { get; set; }
	[Inject] public CandidateProcessedEventController CandidateProcessedEventController { get; set; }

	// the save being loaded, kept through the steps of the load sequence
	private PersistenceStream loadingStream;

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

		PersistenceStream stream = new PersistenceStream();
		persistenceManager.Write(stream);

		Directory.CreateDirectory(SaveDirectory);
		stream.Root.Save(GetPath(arg));
	}

	public override void Load(PersistenceManagerViewModel persistenceManager, string arg)
	{
		Assertion.Assert(HasFile(arg), "Save not found: " + arg);
		persistenceManager.FileName = arg;
		loadingStream = new PersistenceStream(XElement.Load(GetPath(arg)), CreateEmptyModel);
	}

	public override void ProcessLoadCandidates(PersistenceManagerViewModel persistenceManager)
	{
		PersistenceStream stream = ResolveLoadingStream(persistenceManager);
		ModelCenterViewModel modelCenter = persistenceManager.ModelCenter;
		CandidatesManagerViewModel candidatesManager = modelCenter.CandidatesManager;

		// the managers already exist: the saved ones stand for them
		XElement savedModelCenter = stream.FindObject(stream.Root, "ModelCenter");
		stream.Adopt(savedModelCenter, modelCenter);
		XElement savedCandidatesManager = stream.FindObject(savedModelCenter, "CandidatesManager");
		stream.Adopt(savedCandidatesManager, candidatesManager);
		stream.Adopt(stream.FindObject(savedCandidatesManager, "CampaignManager"), candidatesManager.CampaignManager);
		stream.Adopt(stream.FindObject(savedModelCenter, "DistrictsManager"), modelCenter.DistrictsManager);
		stream.Adopt(stream.FindObject(stream.Root, "EventsSystem"), persistenceManager.EventsSystem);

		candidatesManager.ClearLoadedCandidates();
		candidatesManager.LoadedCandidates.AddRange(stream.ReadArray<CandidateViewModel>(savedCandidatesManager, "Candidates"));
	}

	public override void ProcessLoad(PersistenceManagerViewModel persistenceManager)
	{
		PersistenceStream stream = ResolveLoadingStream(persistenceManager);
		XElement savedModelCenter = stream.FindObject(stream.Root, "ModelCenter");
		XElement savedDistrictsManager = stream.FindObject(savedModelCenter, "DistrictsManager");
		ModelCenterViewModel modelCenter = persistenceManager.ModelCenter;
		modelCenter.DistrictsManager.SelectedDistrictSet = stream.ReadValue(savedDistrictsManager, "SelectedDistrictSet");
		modelCenter.OpponentType = stream.ReadValue(savedModelCenter, "OpponentType");
		modelCenter.OpponentAction = stream.ReadValue(savedModelCenter, "OpponentAction");
		modelCenter.Difficulty = stream.ReadValue(savedModelCenter, "Difficulty");
		modelCenter.CampaignId = stream.ReadValue(savedModelCenter, "CampaignId");
		modelCenter.SetupMode = (SetupMode)int.Parse(stream.ReadValue(savedModelCenter, "SetupMode"));
	}

	public override void ProcessLoadAfterMapLoaded(PersistenceManagerViewModel persistenceManager)
	{
		PersistenceStream stream = ResolveLoadingStream(persistenceManager);
		ModelCenterViewModel modelCenter = persistenceManager.ModelCenter;
		XElement savedModelCenter = stream.FindObject(stream.Root, "ModelCenter");
		XElement savedCandidatesManager = stream.FindObject(savedModelCenter, "CandidatesManager");
		XElement savedDistrictsManager = stream.FindObject(savedModelCenter, "DistrictsManager");

		// the districts of the map exist: read each saved one into its counterpart
		foreach (XElement savedDistrict in stream.FindObjects(savedDistrictsManager, "CurrentMapDistricts"))
		{
			DistrictViewModel district = modelCenter.DistrictsManager.CurrentMapDistricts
				.First(d => d.Identifier == (string)savedDistrict.Attribute("identifier"));
			stream.ReadInto(savedDistrict, district);
		}

		stream.ReadInto(stream.FindObject(savedCandidatesManager, "CampaignManager"), modelCenter.CandidatesManager.CampaignManager);

		stream.ReadInto(stream.FindObject(stream.Root, "EventsSystem"), persistenceManager.EventsSystem);

		loadingStream = null;
	}

	#endregion

	private PersistenceStream ResolveLoadingStream(PersistenceManagerViewModel persistenceManager)
	{
		if (loadingStream == null)
		{
			Load(persistenceManager, persistenceManager.FileName);
		}
		return loadingStream;
	}

	// an empty model of a saved type, made by its controller so that its commands are wired
	private ViewModel CreateEmptyModel(string typeName)
	{
		switch (typeName)
		{
			case "CandidateViewModel": return CandidateController.CreateEmpty();
			case "StaffViewModel": return StaffController.CreateEmpty();
			case "IssueViewModel": return IssueController.CreateEmpty();
			case "CandidateBonusViewModel": return CandidateBonusController.CreateEmpty();
			case "ParameterViewModel": return ParameterController.CreateEmpty();
			case "DistrictViewModel": return DistrictController.CreateEmpty();
			case "ConcernViewModel": return ConcernController.CreateEmpty();
			case "ReputationViewModel": return ReputationController.CreateEmpty();
			case "LastDayActionViewModel": return LastDayActionController.CreateEmpty();
			case "PatronViewModel": return PatronController.CreateEmpty();
			case "RelationshipViewModel": return RelationshipController.CreateEmpty();
			case "ScandalViewModel": return ScandalController.CreateEmpty();
			case "PenaltyViewModel": return PenaltyController.CreateEmpty();
			case "FundsViewModel": return FundsController.CreateEmpty();
			case "ActionCountViewModel": return ActionCountController.CreateEmpty();
			case "VisitViewModel": return VisitController.CreateEmpty();
			case "EventEntryViewModel": return EventEntryController.CreateEmpty();
			case "EventChoiceViewModel": return EventChoiceController.CreateEmpty();
			case "EventInstanceViewModel": return EventInstanceController.CreateEmpty();
			case "EventCandidateInfoViewModel": return EventCandidateInfoController.CreateEmpty();
			case "CandidateProcessedEventViewModel": return CandidateProcessedEventController.CreateEmpty();
		}
		throw new InvalidOperationException("No controller makes saved models of type " + typeName);
	}
}
