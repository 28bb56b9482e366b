/*
 * Represents one decay entry: the district it applies to, an integer DecayAmount and a CandidateId
 * string, with no commands of its own. Assigning District sets the district's
 * ParentReputationDecay back to this entry. ParentReputationDecayManager is set by the manager
 * when the entry is added to its list. District is written and read only under deep serialization,
 * while DecayAmount and CandidateId always are, in the same order on both sides.
 */
using System.Collections.Generic;

public class ReputationDecayViewModel : ReputationDecayViewModelBase
{
	public ReputationDecayViewModel(ReputationDecayControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public ReputationDecayViewModel()
	{}

    #region P<T> - District

    public virtual P<DistrictViewModel> DistrictProperty { get { return _DistrictProperty; } }

	public virtual DistrictViewModel District
	{
		get { return _DistrictProperty.Value; }
		set
		{
			 _DistrictProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentReputationDecay = this;
			 }
		}
	}

    #endregion
	#region P<T> - DecayAmount

    public virtual P<int> DecayAmountProperty { get { return _DecayAmountProperty; } }

	public virtual int DecayAmount
	{
		get { return _DecayAmountProperty.Value; }
		set { _DecayAmountProperty.Value = value; }
	}

    #endregion
	#region P<T> - CandidateId

    public virtual P<string> CandidateIdProperty { get { return _CandidateIdProperty; } }

	public virtual string CandidateId
	{
		get { return _CandidateIdProperty.Value; }
		set { _CandidateIdProperty.Value = value; }
	}

    #endregion

    #region Commands


    /// <summary>Wires up commands</summary>
    protected override void WireCommands(Controller controller)
    {
    }

    #endregion

    #region Parent ViewModels

	public virtual ReputationDecayManagerViewModel ParentReputationDecayManager { get; set; }

	#endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        if (stream.DeepSerialize)
        {
			// On a shallow round trip District is neither written nor read, so it keeps its
			// current value.
			stream.SerializeObject("District", District);
        }
		stream.SerializeInt("DecayAmount", DecayAmount);
		stream.SerializeString("CandidateId", CandidateId);
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        if (stream.DeepSerialize)
        {
			// Goes through the District setter so the deserialized district gets its parent link;
			// a null result leaves no link.
			District = stream.DeserializeObject<DistrictViewModel>("District");
        }
		DecayAmount = stream.DeserializeInt("DecayAmount");
		CandidateId = stream.DeserializeString("CandidateId");
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_DistrictProperty, true, false, false, false));
		// Scalar properties carry all-false flags; only the District reference sets the first.
		list.Add(new ViewModelPropertyInfo(_DecayAmountProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

}
