/*
 * Holds the last-day state: a player and an AI candidate, a collection of districts and two
 * commands wired to the controller. The Player and AI setters and DistrictsCollectionChanged each
 * point the child's ParentLastDaySettings back at this object. TallyTotalReputation sums one
 * candidate's reputation over all districts, and the three children are serialized only on deep
 * streams.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

public class LastDaySettingsViewModel : LastDaySettingsViewModelBase
{
	public const string INSTANCE_ID = "LastDaySettings";
	// constructors

	public LastDaySettingsViewModel(LastDaySettingsControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	
	public LastDaySettingsViewModel() : base() { }

	// properties

	public ReputationViewModel TallyTotalReputation(string candidateId)
	{

// Builds a fresh model that is not added to any collection; both totals start at zero, so with no
// districts the result holds zero and zero.
var reputationModel = new ReputationViewModel();
                reputationModel.CandidateId = candidateId;
                reputationModel.PreviousValue = 0;
                reputationModel.Value = 0;

                // Adds each district's figures for the candidate, e.g. districts reporting
                // previous 3, value 5 and previous 2, value 4 give previous 5 and value 9.
                foreach (var d in Districts)
                {
                    var reputations = d.FindReputation(candidateId);
                    reputationModel.PreviousValue += reputations.PreviousValue;
                    reputationModel.Value += reputations.Value;
                }

		return reputationModel;
	}
	public virtual P<CandidateViewModel> PlayerProperty
	{
		get { return _PlayerProperty; }
	}
	
	public virtual CandidateViewModel Player
	{
		get { return _PlayerProperty.Value; }
		// A non-null candidate also gets its ParentLastDaySettings set to this object; Read
		// assigns through this setter, so deserialized candidates are linked too.
		set { _PlayerProperty.Value = value; if (value != null) { value.ParentLastDaySettings = this; } }
	}

	

	public virtual P<CandidateViewModel> AIProperty
	{
		get { return _AIProperty; }
	}
	
	public virtual CandidateViewModel AI
	{
		get { return _AIProperty.Value; }
		set { _AIProperty.Value = value; if (value != null) { value.ParentLastDaySettings = this; } }
	}

	
	
	public virtual ModelCollection<DistrictViewModel> Districts
	{
		get { return _DistrictsProperty; }
	}
	
	
	public virtual CommandWithSender<LastDaySettingsViewModel> StartElection
	{
		get{ return _StartElection; }
		set { _StartElection = value; }
	}
	
	public virtual CommandWithSender<LastDaySettingsViewModel> TallyVotes
	{
		get{ return _TallyVotes; }
		set { _TallyVotes = value; }
	}
	
	
	// methods

	protected override void WireCommands(Controller controller)
	{
		LastDaySettingsControllerBase c = controller as LastDaySettingsControllerBase;
		// Each command pairs this view model as sender with the matching controller method, so
		// executing it calls that method on the controller passed in.
		StartElection = new CommandWithSender<LastDaySettingsViewModel>(this, c.StartElection);
		TallyVotes = new CommandWithSender<LastDaySettingsViewModel>(this, c.TallyVotes);
	}

	// serialization methods
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Player, AI and Districts are each written only on a deep stream; a shallow stream stores
		// nothing beyond what the base writes.
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("Player", Player);
		}
		if (stream.DeepSerialize)
		{
			stream.SerializeObject("AI", AI);
		}
		if (stream.DeepSerialize)
		{
			stream.SerializeArray<DistrictViewModel>("Districts", Districts);
		}
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		if (stream.DeepSerialize)
		{
			Player = stream.DeserializeObject<CandidateViewModel>("Player");
		}
		if (stream.DeepSerialize)
		{
			AI = stream.DeserializeObject<CandidateViewModel>("AI");
		}
		if (stream.DeepSerialize)
		{
			// Clearing first makes Read replace the district list instead of appending to it.
			Districts.Clear();
			Districts.AddRange(stream.DeserializeObjectArray<DistrictViewModel>("Districts"));
		}
	}
	
	public override void Unbind()
	{
		base.Unbind();
		_DistrictsProperty.CollectionChanged -= DistrictsCollectionChanged;
	}
	
	//Fill lists of properties
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_PlayerProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_AIProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DistrictsProperty, true, true, false, false));
	}

	//fill lists of commands
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("StartElection", StartElection){ParameterType=typeof(void)});
		list.Add(new ViewModelCommandInfo("TallyVotes", TallyVotes){ParameterType=typeof(void)});
	}

			protected override void DistrictsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		// Added districts get the same back-link that the Player and AI setters give the
		// candidates.
		foreach (var o in args.NewItems.OfType<DistrictViewModel>())
		{
			o.ParentLastDaySettings = this;
		}
	}
}
