/*
 * Carries the data for a scandal notice: district and candidate identifiers, a scandal level,
 * relationship and reputation penalties, a PreviousReputation value and a list of per-patron
 * relationship entries. The six scalar fields are serialized on every write and read. The
 * Relationships list is handled only under deep serialization, after the scalars. Entries added to
 * Relationships get ParentScandalNotification set by the collection handler.
 * ParentNotificationCenter is a plain property that this class never assigns, and no commands are
 * wired.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public class ScandalNotificationViewModel : ScandalNotificationViewModelBase
{
	public ScandalNotificationViewModel(ScandalNotificationControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public ScandalNotificationViewModel()
	{}

    #region P<T> - DistrictId

    public virtual P<string> DistrictIdProperty { get { return _DistrictIdProperty; } }

	public virtual string DistrictId
	{
		get { return _DistrictIdProperty.Value; }
		set { _DistrictIdProperty.Value = value; }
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
	#region P<T> - ScandalLevel

    public virtual P<int> ScandalLevelProperty { get { return _ScandalLevelProperty; } }

	public virtual int ScandalLevel
	{
		get { return _ScandalLevelProperty.Value; }
		set { _ScandalLevelProperty.Value = value; }
	}

    #endregion
	#region P<T> - RelationshipPenalty

    public virtual P<int> RelationshipPenaltyProperty { get { return _RelationshipPenaltyProperty; } }

	public virtual int RelationshipPenalty
	{
		get { return _RelationshipPenaltyProperty.Value; }
		set { _RelationshipPenaltyProperty.Value = value; }
	}

    #endregion
	#region P<T> - ReputationPenalty

    public virtual P<int> ReputationPenaltyProperty { get { return _ReputationPenaltyProperty; } }

	public virtual int ReputationPenalty
	{
		get { return _ReputationPenaltyProperty.Value; }
		set { _ReputationPenaltyProperty.Value = value; }
	}

    #endregion
	#region P<T> - PreviousReputation

    public virtual P<int> PreviousReputationProperty { get { return _PreviousReputationProperty; } }

	public virtual int PreviousReputation
	{
		get { return _PreviousReputationProperty.Value; }
		set { _PreviousReputationProperty.Value = value; }
	}

    #endregion
	#region P<T> - Relationships

    public virtual ModelCollection<ScandalRelationshipNotificationViewModel> Relationships { get { return _RelationshipsProperty; } }

    #endregion

    #region Commands


    /// <summary>Wires up commands</summary>
    protected override void WireCommands(Controller controller)
    {
    }

    #endregion

    #region Parent ViewModels

	/// <summary>
	/// Plain auto-property: unlike the child links in this class, nothing here sets it, so it stays
	/// null until an owner assigns it.
	/// </summary>
	public virtual NotificationCenterViewModel ParentNotificationCenter { get; set; }

	#endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
		// Write and Read handle the same fields in the same order, so a field added to one must be
		// added to the other or it will not round-trip.
		stream.SerializeString("DistrictId", DistrictId);
		stream.SerializeString("CandidateId", CandidateId);
		// ScandalLevel and the penalties are plain ints with no range checks here; any value,
		// negatives included, round-trips unchanged.
		stream.SerializeInt("ScandalLevel", ScandalLevel);
		stream.SerializeInt("RelationshipPenalty", RelationshipPenalty);
		stream.SerializeInt("ReputationPenalty", ReputationPenalty);
		stream.SerializeInt("PreviousReputation", PreviousReputation);
        // Under shallow serialization the relationship list is neither written nor read, so Read
        // leaves the existing entries in place.
        if (stream.DeepSerialize)
        {
			stream.SerializeArray<ScandalRelationshipNotificationViewModel>("Relationships", Relationships);
        }
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
		DistrictId = stream.DeserializeString("DistrictId");
		CandidateId = stream.DeserializeString("CandidateId");
		ScandalLevel = stream.DeserializeInt("ScandalLevel");
		RelationshipPenalty = stream.DeserializeInt("RelationshipPenalty");
		ReputationPenalty = stream.DeserializeInt("ReputationPenalty");
		PreviousReputation = stream.DeserializeInt("PreviousReputation");
        if (stream.DeepSerialize)
        {
			// Clearing before AddRange makes the deserialized list replace the current entries
			// instead of being appended to them.
			Relationships.Clear();
            Relationships.AddRange(stream.DeserializeObjectArray<ScandalRelationshipNotificationViewModel>("Relationships"));
        }
    }

    public override void Unbind()
    {
        base.Unbind();
        // Detaches the handler that sets ParentScandalNotification, so entries added after Unbind
        // get no parent link from it.
        _RelationshipsProperty.CollectionChanged -= RelationshipsCollectionChanged;
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		// Every scalar property uses all-false flags; only the Relationships collection sets the
		// first two.
		list.Add(new ViewModelPropertyInfo(_DistrictIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ScandalLevelProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_RelationshipPenaltyProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ReputationPenaltyProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PreviousReputationProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RelationshipsProperty, true, true, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    #region Collection Handlers
    protected override void RelationshipsCollectionChanged(NotifyCollectionChangedEventArgs args)
    {
		// Sets the parent only on newly added entries; OfType filters out any items in NewItems
		// that are not of this type.
		foreach (ScandalRelationshipNotificationViewModel addedItem in args.NewItems.OfType<ScandalRelationshipNotificationViewModel>())
		{
			addedItem.ParentScandalNotification = this;
		}
	}
    #endregion

}
