/*
 * Holds the campaign's candidates as a view model. The Candidates collection supplies the two
 * candidates read through Candidate1 and Candidate2, and GetOpponent, GetCandidateIndex and
 * FindCandidate resolve one of those two slots. The single references (CurrentCandidate,
 * CampaignManager, CandidateForSetup) and both collections keep a back-pointer: their setters and
 * the collection-changed handlers write ParentCandidatesManager on each non-null object stored.
 * WireCommands binds each command property to the matching controller method with this view model
 * as sender, and FillCommands lists the commands under string names. Write and Read move the
 * references and collections only when the stream asks for deep serialization, using the same keys
 * in the same order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using UnityEngine;

#region Usings


#endregion

public class CandidatesManagerViewModel : CandidatesManagerViewModelBase
{
	/// <summary>
	/// Because this is a const, its value is copied into any assembly that reads it at compile
	/// time, so changing it means rebuilding those callers.
	/// </summary>
	public const string INSTANCE_ID = "CandidatesManager";
	
	/// <summary>
	/// These are plain back-references with no change notification, unlike the P&lt;T&gt;-backed
	/// properties. They are set only through ParentModelCenter and ParentStaffSelection, and Write
	/// does not write them.
	/// </summary>
	private ModelCenterViewModel _ParentModelCenter;
	private StaffSelectionViewModel _ParentStaffSelection;
	
	/// <summary>
	/// Passes the controller and the initialize flag unchanged to the base; neither constructor
	/// does any setup of its own here.
	/// </summary>
	public CandidatesManagerViewModel(CandidatesManagerControllerBase controller, bool initialize = true) : base(controller, initialize)
	{
		
	}
	public CandidatesManagerViewModel()
	{
	}
	
	#region API
	
	/// <summary>
	/// Returns the other of the two slots, testing Candidate1 with == before Candidate2. Example:
	/// with Candidates holding A and B, GetOpponent(B) fails the first test and returns A. For an
	/// argument in neither slot, the assertion call runs and null is returned.
	/// </summary>
	public CandidateViewModel GetOpponent(CandidateViewModel candidate)
	{
		if (Candidate1 == candidate) return Candidate2;
		if (Candidate2 == candidate) return Candidate1;

		Assertion.AssertNotNull("Opponent candidate cannot be resolved. Is this a new CandidateViewModel instance?" + candidate.Name);
		return null;
	}
	
	/// <summary>
	/// Maps the first slot to 0 and the second to 1, matching their positions in Candidates. For an
	/// unknown candidate the assertion runs and, if execution continues, -1 is returned.
	/// </summary>
	public int GetCandidateIndex(CandidateViewModel candidate)
	{
		if (Candidate1 == candidate) return 0;
		if (Candidate2 == candidate) return 1;

		Assertion.Assert(false, "Can't resolve index for the candidate: " + candidate.Name);
		return -1;
	}
	
	/// <summary>
	/// Matches on Identifier, checking Candidate1 before Candidate2, so a duplicate Identifier
	/// resolves to the first slot. Candidate1 is dereferenced every time, and Candidate2 whenever
	/// the first does not match, so both slots must be filled. An unmatched id runs the assertion
	/// and returns null.
	/// </summary>
	public CandidateViewModel FindCandidate(string candidateId)
	{
		if (Candidate1.Identifier.Equals(candidateId)) return Candidate1;
		if (Candidate2.Identifier.Equals(candidateId)) return Candidate2;

		Assertion.Assert(false, "Can't resolve candidate with ID: " + candidateId);
		return null;
	}
	
	/// <summary>
	/// This is the first entry of Candidates, or null while the collection is empty. Entries past
	/// index 1 can't be reached through Candidate1 or Candidate2.
	/// </summary>
	public CandidateViewModel Candidate1
	{
		get
		{
			return Candidates.Count < 1 ? null : Candidates[0];
		}
	}
	
	/// <summary>
	/// This is the second entry, or null while fewer than two are loaded. Example: with Count 1,
	/// Candidate1 is Candidates[0] and Candidate2 is null.
	/// </summary>
	public CandidateViewModel Candidate2
	{
		get
		{
			return Candidates.Count < 2 ? null : Candidates[1];
		}
	}
	
	/// <summary>
	/// Empties LoadedCandidates with one RemoveAt per item, always taking the front item, and
	/// leaves Candidates untouched. On an empty collection the loop body never runs, and removed
	/// candidates keep their ParentCandidatesManager.
	/// </summary>
	public void ClearLoadedCandidates()
	{
		while (LoadedCandidates.Count > 0)
		{
			LoadedCandidates.RemoveAt(0);
		}
	}
	
	#endregion
	
	/// <summary>
	/// Exposes the underlying P&lt;T&gt; holder; the CurrentCandidate accessors read and write its
	/// Value.
	/// </summary>
	public virtual P<CandidateViewModel> CurrentCandidateProperty { get { return _CurrentCandidateProperty; } }
	
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual CandidateViewModel CurrentCandidate
	{
		get
		{
			return _CurrentCandidateProperty.Value;
		}
		// Stores the value first, then links it back to this manager. Assigning null only clears
		// the slot, and a candidate replaced here keeps its old ParentCandidatesManager.
		set
		{
			_CurrentCandidateProperty.Value = value;
			
			if (value != null)
			{
				value.ParentCandidatesManager = this;
			}
		}
	}
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual P<CampaignManagerViewModel> CampaignManagerProperty { get { return _CampaignManagerProperty; } }
	
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual CampaignManagerViewModel CampaignManager
	{
		get
		{
			return _CampaignManagerProperty.Value;
		}
		// Same pattern as CurrentCandidate: the manager is stored, then its
		// ParentCandidatesManager is set if it is non-null.
		set
		{
			_CampaignManagerProperty.Value = value;
			
			if (value != null)
			{
				value.ParentCandidatesManager = this;
			}
		}
	}
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual P<CandidateViewModel> CandidateForSetupProperty { get { return _CandidateForSetupProperty; } }
	
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual CandidateViewModel CandidateForSetup
	{
		get
		{
			return _CandidateForSetupProperty.Value;
		}
		// Stores the candidate, then links it back to this manager unless it is null.
		set
		{
			_CandidateForSetupProperty.Value = value;
			
			if (value != null)
			{
				value.ParentCandidatesManager = this;
			}
		}
	}
	/// <summary>
	/// Never returns null
	/// </summary>
	public virtual ModelCollection<CandidateViewModel> Candidates { get { return _CandidatesProperty; } }
	/// <summary>
	/// Never returns null
	/// </summary>
	public virtual ModelCollection<CandidateViewModel> LoadedCandidates { get { return _LoadedCandidatesProperty; } }
# region Generated Commands Properties
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual CommandWithSender<CandidatesManagerViewModel> InitializeCandidates
	{
		// Each command property is a plain get/set pair with no notification. WireCommands fills
		// all of them, and a later set replaces that binding until WireCommands runs again.
		get { return _InitializeCandidates; }
		set	{ _InitializeCandidates = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> SwitchTurn
	{
		get { return _SwitchTurn; }
		set	{ _SwitchTurn = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> InitialSwitchTurn
	{
		get { return _InitialSwitchTurn; }
		set	{ _InitialSwitchTurn = value; }
	}
	
	
	
		/// <summary>
		/// For a CommandWithSenderAndArgument, the second type argument is the parameter passed to
		/// the controller method, and FillCommands reports that same type as ParameterType.
		/// </summary>
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, DistrictViewModel> ResolveDistrictCaptureEffects
	{
		get { return _ResolveDistrictCaptureEffects; }
		set	{ _ResolveDistrictCaptureEffects = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, string> SetPlayerCandidateName
	{
		get { return _SetPlayerCandidateName; }
		set	{ _SetPlayerCandidateName = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, string> SetPlayerCharacterId
	{
		get { return _SetPlayerCharacterId; }
		set	{ _SetPlayerCharacterId = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, string> SetCandidate1UniqueAction
	{
		get { return _SetCandidate1UniqueAction; }
		set	{ _SetCandidate1UniqueAction = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, int> SetCandidate1StartingFunds
	{
		get { return _SetCandidate1StartingFunds; }
		set	{ _SetCandidate1StartingFunds = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> ClearCandidate1Bonus
	{
		get { return _ClearCandidate1Bonus; }
		set	{ _ClearCandidate1Bonus = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateBonusViewModel> AddCandidate1Bonus
	{
		get { return _AddCandidate1Bonus; }
		set	{ _AddCandidate1Bonus = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> AssignCommandPoints
	{
		get { return _AssignCommandPoints; }
		set	{ _AssignCommandPoints = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> EndDay
	{
		get { return _EndDay; }
		set	{ _EndDay = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> Reset
	{
		get { return _Reset; }
		set	{ _Reset = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> RunStartOfTurnProcesses
	{
		get { return _RunStartOfTurnProcesses; }
		set	{ _RunStartOfTurnProcesses = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> MarkAllStaffAsUnpaid
	{
		get { return _MarkAllStaffAsUnpaid; }
		set	{ _MarkAllStaffAsUnpaid = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, StaffViewModel> PaySalary
	{
		get { return _PaySalary; }
		set	{ _PaySalary = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, StaffViewModel> ConsumeAction
	{
		get { return _ConsumeAction; }
		set	{ _ConsumeAction = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateViewModel> SetCandidateForSetup
	{
		get { return _SetCandidateForSetup; }
		set	{ _SetCandidateForSetup = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, string> SetCandidateForSetupUniqueAction
	{
		get { return _SetCandidateForSetupUniqueAction; }
		set	{ _SetCandidateForSetupUniqueAction = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> ClearCandidateForSetupBonuses
	{
		get { return _ClearCandidateForSetupBonuses; }
		set	{ _ClearCandidateForSetupBonuses = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateBonusViewModel> AddCandidateForSetupBonus
	{
		get { return _AddCandidateForSetupBonus; }
		set	{ _AddCandidateForSetupBonus = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, int> SetCandidateForSetupStartingFunds
	{
		get { return _SetCandidateForSetupStartingFunds; }
		set	{ _SetCandidateForSetupStartingFunds = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, int> SetCandidateForSetupStage
	{
		get { return _SetCandidateForSetupStage; }
		set	{ _SetCandidateForSetupStage = value; }
	}
	
	
	
		public virtual CommandWithSender<CandidatesManagerViewModel> ClearCandidateForSetupTraits
	{
		get { return _ClearCandidateForSetupTraits; }
		set	{ _ClearCandidateForSetupTraits = value; }
	}
	
	
	
		public virtual CommandWithSenderAndArgument<CandidatesManagerViewModel, string> AddCandidateForSetupTrait
	{
		get { return _AddCandidateForSetupTrait; }
		set	{ _AddCandidateForSetupTrait = value; }
	}
	
	# endregion

	/// <summary>
	/// These back-reference accessors have no side effects; unlike CurrentCandidate, setting them
	/// links nothing in return.
	/// </summary>
	public virtual ModelCenterViewModel ParentModelCenter
	{
		get {return _ParentModelCenter;}
		set {_ParentModelCenter=value;}
	}
	public virtual StaffSelectionViewModel ParentStaffSelection
	{
		get {return _ParentStaffSelection;}
		set {_ParentStaffSelection=value;}
	}
	

	# region Binding

	/// <summary>
	/// The controller must be a CandidatesManagerControllerBase: the as cast yields null for any
	/// other type, and the first typedController access then fails. Each call creates new command
	/// objects that bind this view model as sender to the controller's same-named method, replacing
	/// whatever the properties held.
	/// </summary>
	protected override void WireCommands(Controller controller)
	{
		CandidatesManagerControllerBase typedController = controller as CandidatesManagerControllerBase;
		
		
		InitializeCandidates = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.InitializeCandidates);
			
			
		
		
		SwitchTurn = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.SwitchTurn);
			
			
		
		
		InitialSwitchTurn = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.InitialSwitchTurn);
			
			
		
		
		ResolveDistrictCaptureEffects = new CommandWithSenderAndArgument<CandidatesManagerViewModel, DistrictViewModel>(this, typedController.ResolveDistrictCaptureEffects);
			
			
		
		
		SetPlayerCandidateName = new CommandWithSenderAndArgument<CandidatesManagerViewModel, string>(this, typedController.SetPlayerCandidateName);
			
			
		
		
		SetPlayerCharacterId = new CommandWithSenderAndArgument<CandidatesManagerViewModel, string>(this, typedController.SetPlayerCharacterId);
			
			
		
		
		SetCandidate1UniqueAction = new CommandWithSenderAndArgument<CandidatesManagerViewModel, string>(this, typedController.SetCandidate1UniqueAction);
			
			
		
		
		SetCandidate1StartingFunds = new CommandWithSenderAndArgument<CandidatesManagerViewModel, int>(this, typedController.SetCandidate1StartingFunds);
			
			
		
		
		ClearCandidate1Bonus = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.ClearCandidate1Bonus);
			
			
		
		
		AddCandidate1Bonus = new CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateBonusViewModel>(this, typedController.AddCandidate1Bonus);
			
			
		
		
		AssignCommandPoints = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.AssignCommandPoints);
			
			
		
		
		EndDay = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.EndDay);
			
			
		
		
		Reset = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.Reset);
			
			
		
		
		RunStartOfTurnProcesses = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.RunStartOfTurnProcesses);
			
			
		
		
		MarkAllStaffAsUnpaid = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.MarkAllStaffAsUnpaid);
			
			
		
		
		PaySalary = new CommandWithSenderAndArgument<CandidatesManagerViewModel, StaffViewModel>(this, typedController.PaySalary);
			
			
		
		
		ConsumeAction = new CommandWithSenderAndArgument<CandidatesManagerViewModel, StaffViewModel>(this, typedController.ConsumeAction);
			
			
		
		
		SetCandidateForSetup = new CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateViewModel>(this, typedController.SetCandidateForSetup);
			
			
		
		
		SetCandidateForSetupUniqueAction = new CommandWithSenderAndArgument<CandidatesManagerViewModel, string>(this, typedController.SetCandidateForSetupUniqueAction);
			
			
		
		
		ClearCandidateForSetupBonuses = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.ClearCandidateForSetupBonuses);
			
			
		
		
		AddCandidateForSetupBonus = new CommandWithSenderAndArgument<CandidatesManagerViewModel, CandidateBonusViewModel>(this, typedController.AddCandidateForSetupBonus);
			
			
		
		
		SetCandidateForSetupStartingFunds = new CommandWithSenderAndArgument<CandidatesManagerViewModel, int>(this, typedController.SetCandidateForSetupStartingFunds);
			
			
		
		
		SetCandidateForSetupStage = new CommandWithSenderAndArgument<CandidatesManagerViewModel, int>(this, typedController.SetCandidateForSetupStage);
			
			
		
		
		ClearCandidateForSetupTraits = new CommandWithSender<CandidatesManagerViewModel>(this, typedController.ClearCandidateForSetupTraits);
			
			
		
		
		AddCandidateForSetupTrait = new CommandWithSenderAndArgument<CandidatesManagerViewModel, string>(this, typedController.AddCandidateForSetupTrait);
			
			
		

	}

	# endregion

	#region Serialization

	/// <summary>
	/// Calls base.Write first so the base's data comes before these members. Every member here is
	/// written only under DeepSerialize, so a shallow write records none of them, and the keys must
	/// stay identical to those in Read.
	/// </summary>
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("CurrentCandidate", CurrentCandidate);
		}
		
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("CampaignManager", CampaignManager);
		}
		
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("CandidateForSetup", CandidateForSetup);
		}
		
		if (stream.DeepSerialize)
		{
			// Collections are written as CandidateViewModel arrays under their property names.
			stream.SerializeArray<CandidateViewModel>("Candidates", Candidates);
		}
		
		if (stream.DeepSerialize)
		{
			stream.SerializeArray<CandidateViewModel>("LoadedCandidates", LoadedCandidates);
		}
		

	}

	/// <summary>
	/// Mirrors Write after base.Read, in the same key order. Assigning through the
	/// CurrentCandidate, CampaignManager and CandidateForSetup setters, rather than through their
	/// holders, links each deserialized object back to this manager.
	/// </summary>
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		
		if (stream.DeepSerialize)
		{
			// If the stream yields null here, the setter only clears the slot and links nothing.
			CurrentCandidate = stream.DeserializeObject<CandidateViewModel>("CurrentCandidate");
		}
		
		if (stream.DeepSerialize)
		{
			CampaignManager = stream.DeserializeObject<CampaignManagerViewModel>("CampaignManager");
		}
		
		if (stream.DeepSerialize)
		{
			CandidateForSetup = stream.DeserializeObject<CandidateViewModel>("CandidateForSetup");
		}
		
		if (stream.DeepSerialize)
		{
			// Clearing before AddRange makes the loaded array replace the existing entries rather
			// than add to them. A shallow read leaves both collections as they were.
			Candidates.Clear();
			Candidates.AddRange(stream.DeserializeObjectArray<CandidateViewModel>("Candidates"));
		}
		
		if (stream.DeepSerialize)
		{
			LoadedCandidates.Clear();
			LoadedCandidates.AddRange(stream.DeserializeObjectArray<CandidateViewModel>("LoadedCandidates"));
		}
		

	}

	/// <summary>
	/// Detaches the two collection handlers after the base unbinds, so candidates added later to
	/// Candidates or LoadedCandidates no longer get ParentCandidatesManager set.
	/// </summary>
	public override void Unbind()
	{
        base.Unbind();

        _CandidatesProperty.CollectionChanged -= CandidatesCollectionChanged;
        _LoadedCandidatesProperty.CollectionChanged -= LoadedCandidatesCollectionChanged;
	}
	
	/// <summary>
	/// Registers the five stored members, each flagged serializable and not read-only. The two
	/// collections are also flagged custom-serializable, while the three single references are not.
	/// The booleans are positional, in the order named by the inline comments.
	/// </summary>
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);

 		list.Add(new ViewModelPropertyInfo(_CurrentCandidateProperty, 
		                                 /*IsSerializable*/       true, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_CampaignManagerProperty, 
		                                 /*IsSerializable*/       true, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_CandidateForSetupProperty, 
		                                 /*IsSerializable*/       true, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_CandidatesProperty, 
		                                 /*IsSerializable*/       true, 
										 /*IsCustomSerializable*/ true,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_LoadedCandidatesProperty, 
		                                 /*IsSerializable*/       true, 
										 /*IsCustomSerializable*/ true,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

	}

	/// <summary>
	/// Lists every command under a string name equal to its property name, so renaming a property
	/// means editing the string as well. ParameterType is typeof(void) for commands with no
	/// argument and otherwise the command's argument type, for example DistrictViewModel for
	/// ResolveDistrictCaptureEffects.
	/// </summary>
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);

		list.Add(new ViewModelCommandInfo("InitializeCandidates", InitializeCandidates) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("SwitchTurn", SwitchTurn) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("InitialSwitchTurn", InitialSwitchTurn) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("ResolveDistrictCaptureEffects", ResolveDistrictCaptureEffects) {ParameterType=typeof(DistrictViewModel)});
		
		list.Add(new ViewModelCommandInfo("SetPlayerCandidateName", SetPlayerCandidateName) {ParameterType=typeof(string)});
		
		list.Add(new ViewModelCommandInfo("SetPlayerCharacterId", SetPlayerCharacterId) {ParameterType=typeof(string)});
		
		list.Add(new ViewModelCommandInfo("SetCandidate1UniqueAction", SetCandidate1UniqueAction) {ParameterType=typeof(string)});
		
		list.Add(new ViewModelCommandInfo("SetCandidate1StartingFunds", SetCandidate1StartingFunds) {ParameterType=typeof(int)});
		
		list.Add(new ViewModelCommandInfo("ClearCandidate1Bonus", ClearCandidate1Bonus) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("AddCandidate1Bonus", AddCandidate1Bonus) {ParameterType=typeof(CandidateBonusViewModel)});
		
		list.Add(new ViewModelCommandInfo("AssignCommandPoints", AssignCommandPoints) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("EndDay", EndDay) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("Reset", Reset) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("RunStartOfTurnProcesses", RunStartOfTurnProcesses) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("MarkAllStaffAsUnpaid", MarkAllStaffAsUnpaid) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("PaySalary", PaySalary) {ParameterType=typeof(StaffViewModel)});
		
		list.Add(new ViewModelCommandInfo("ConsumeAction", ConsumeAction) {ParameterType=typeof(StaffViewModel)});
		
		list.Add(new ViewModelCommandInfo("SetCandidateForSetup", SetCandidateForSetup) {ParameterType=typeof(CandidateViewModel)});
		
		list.Add(new ViewModelCommandInfo("SetCandidateForSetupUniqueAction", SetCandidateForSetupUniqueAction) {ParameterType=typeof(string)});
		
		list.Add(new ViewModelCommandInfo("ClearCandidateForSetupBonuses", ClearCandidateForSetupBonuses) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("AddCandidateForSetupBonus", AddCandidateForSetupBonus) {ParameterType=typeof(CandidateBonusViewModel)});
		
		list.Add(new ViewModelCommandInfo("SetCandidateForSetupStartingFunds", SetCandidateForSetupStartingFunds) {ParameterType=typeof(int)});
		
		list.Add(new ViewModelCommandInfo("SetCandidateForSetupStage", SetCandidateForSetupStage) {ParameterType=typeof(int)});
		
		list.Add(new ViewModelCommandInfo("ClearCandidateForSetupTraits", ClearCandidateForSetupTraits) {ParameterType=typeof(void)});
		
		list.Add(new ViewModelCommandInfo("AddCandidateForSetupTrait", AddCandidateForSetupTrait) {ParameterType=typeof(string)});
		

	}

	/// <summary>
	/// Links each newly added candidate back to this manager. OfType skips entries that are not
	/// CandidateViewModel, null ones included, and removed items are not unlinked.
	/// </summary>
	protected override void CandidatesCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (CandidateViewModel view in args.NewItems.OfType<CandidateViewModel>())
        {
            view.ParentCandidatesManager = this;
        }
	}

	/// <summary>
	/// Does the same linking for LoadedCandidates, so a candidate held in both collections gets the
	/// same back-pointer from either one.
	/// </summary>
	protected override void LoadedCandidatesCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (CandidateViewModel view in args.NewItems.OfType<CandidateViewModel>())
        {
            view.ParentCandidatesManager = this;
        }
	}
	

	#endregion
}
