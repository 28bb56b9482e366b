/*
 * Holds a lost-support notification entry as bindable values: a candidate id, a district id, a
 * previous reputation number and a collection of relationship child entries. Write and Read move
 * the scalars under fixed keys and the children only on deep streams. Children added to the
 * collection get a back-link through RelationshipsCollectionChanged, and Unbind removes that
 * subscription.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

public class LostSupportNotificationViewModel : LostSupportNotificationViewModelBase
{
		/// <summary>
		/// Plain back-link field, not registered in FillProperties and not serialized, so Read
		/// leaves it untouched.
		/// </summary>
		private NotificationCenterViewModel _ParentNotificationCenter;
	
	// constructors

	public LostSupportNotificationViewModel(LostSupportNotificationControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	
	public LostSupportNotificationViewModel() : base() { }

	// properties

	public virtual P<string> CandidateIdProperty
	{
		get { return _CandidateIdProperty; }
	}
	
	public virtual string CandidateId
	{
		get { return _CandidateIdProperty.Value; }
		set { _CandidateIdProperty.Value = value; }
	}
	
	public virtual P<string> DistrictIdProperty
	{
		get { return _DistrictIdProperty; }
	}
	
	public virtual string DistrictId
	{
		get { return _DistrictIdProperty.Value; }
		set { _DistrictIdProperty.Value = value; }
	}
	
	public virtual P<int> PreviousReputationProperty
	{
		get { return _PreviousReputationProperty; }
	}
	
	public virtual int PreviousReputation
	{
		get { return _PreviousReputationProperty.Value; }
		set { _PreviousReputationProperty.Value = value; }
	}
	
	public virtual ModelCollection<LostSupportRelationshipNotificationViewModel> Relationships
	{
		get { return _RelationshipsProperty; }
	}
	
	public virtual NotificationCenterViewModel ParentNotificationCenter
	{
		get { return _ParentNotificationCenter; }
		set { _ParentNotificationCenter = value; }
	}
	
	// methods

	protected override void WireCommands(Controller controller)
	{
		
	}

	// serialization methods
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// CandidateId is written before DistrictId, the reverse of the influential notification;
		// Read uses the same keys in the same order.
		stream.SerializeString("CandidateId", CandidateId);
		stream.SerializeString("DistrictId", DistrictId);
		stream.SerializeInt("PreviousReputation", PreviousReputation);
		// Child entries are written only on a deep stream; a shallow one carries just the three
		// scalar values.
		if (stream.DeepSerialize)
		{
			stream.SerializeArray<LostSupportRelationshipNotificationViewModel>("Relationships", Relationships);
		}
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		CandidateId = stream.DeserializeString("CandidateId");
		DistrictId = stream.DeserializeString("DistrictId");
		PreviousReputation = stream.DeserializeInt("PreviousReputation");
		if (stream.DeepSerialize)
		{
			// Clearing first keeps a second Read from appending the stream's entries after the
			// ones already present.
			Relationships.Clear();
			Relationships.AddRange(stream.DeserializeObjectArray<LostSupportRelationshipNotificationViewModel>("Relationships"));
		}
	}
	
	public override void Unbind()
	{
		base.Unbind();
		// Removing the handler stops later changes to Relationships from setting parent links that
		// point at this instance.
		_RelationshipsProperty.CollectionChanged -= RelationshipsCollectionChanged;
	}
	
	//Fill lists of properties
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DistrictIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PreviousReputationProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_RelationshipsProperty, true, true, false, false));
	}

	//fill lists of commands
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}

	protected override void RelationshipsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		// OfType keeps only items of the relationship type, so any other object in the added batch
		// gets no parent link.
		foreach (var o in args.NewItems.OfType<LostSupportRelationshipNotificationViewModel>())
		{
			o.ParentLostSupportNotification = this;
		}
	}
}
