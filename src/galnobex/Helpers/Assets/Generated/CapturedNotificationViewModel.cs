/*
 * Records one district capture for the notifications: the capturing candidate's id, the district
 * id, the reputation before the capture, and a collection of per-patron relationship entries.
 * Adding an entry to Relationships sets its ParentCapturedNotification to this object through
 * RelationshipsCollectionChanged. No commands are wired. Write and Read store the three scalars on
 * every pass and the relationship entries only under deep serialization.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using UnityEngine;

#region Usings


#endregion

public class CapturedNotificationViewModel : CapturedNotificationViewModelBase
{
	
	/// <summary>
	/// Back-reference to the owning notification center; it is set only through
	/// ParentNotificationCenter and is not serialized.
	/// </summary>
	private NotificationCenterViewModel _ParentNotificationCenter;
	
	public CapturedNotificationViewModel(CapturedNotificationControllerBase controller, bool initialize = true) : base(controller, initialize)
	{
		
	}
	public CapturedNotificationViewModel()
	{
	}
	
	#region API
	#endregion
	
	public virtual P<string> CandidateIdProperty { get { return _CandidateIdProperty; } }
	
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual string CandidateId
	{
		get
		{
			return _CandidateIdProperty.Value;
		}
		set
		{
			_CandidateIdProperty.Value = value;
			
		}
	}
	public virtual P<string> DistrictIdProperty { get { return _DistrictIdProperty; } }
	
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual string DistrictId
	{
		get
		{
			return _DistrictIdProperty.Value;
		}
		set
		{
			_DistrictIdProperty.Value = value;
			
		}
	}
	public virtual P<int> PreviousReputationProperty { get { return _PreviousReputationProperty; } }
	
	public virtual int PreviousReputation
	{
		get
		{
			return _PreviousReputationProperty.Value;
		}
		set
		{
			_PreviousReputationProperty.Value = value;
			
		}
	}
	/// <summary>
	/// Never returns null
	/// </summary>
	public virtual ModelCollection<CapturedRelationshipNotificationViewModel> Relationships { get { return _RelationshipsProperty; } }
	

	public virtual NotificationCenterViewModel ParentNotificationCenter
	{
		get {return _ParentNotificationCenter;}
		set {_ParentNotificationCenter=value;}
	}
	

	# region Binding

	protected override void WireCommands(Controller controller)
	{
	}

	# endregion

	#region Serialization

	/// <summary>
	/// Write handles the three scalars itself, on every pass, whatever their flags in
	/// FillProperties say; Relationships is written only when DeepSerialize is set. Keys must match
	/// those in Read.
	/// </summary>
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		stream.SerializeString("CandidateId", CandidateId);
		
		stream.SerializeString("DistrictId", DistrictId);
		
		stream.SerializeInt("PreviousReputation", PreviousReputation);
		
		if (stream.DeepSerialize)
		{
			stream.SerializeArray<CapturedRelationshipNotificationViewModel>("Relationships", Relationships);
		}
		

	}

	/// <summary>
	/// Reads in the same key order as Write. On a shallow read the three scalars are still replaced
	/// but Relationships keeps its current entries; a deep read clears it before adding the loaded
	/// ones.
	/// </summary>
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		CandidateId = stream.DeserializeString("CandidateId");
		
		DistrictId = stream.DeserializeString("DistrictId");
		
		PreviousReputation = stream.DeserializeInt("PreviousReputation");
		
		if (stream.DeepSerialize)
		{
			Relationships.Clear();
			Relationships.AddRange(stream.DeserializeObjectArray<CapturedRelationshipNotificationViewModel>("Relationships"));
		}
		

	}

	/// <summary>
	/// Removes the Relationships handler after the base unbinds, so entries added afterwards are
	/// not linked back.
	/// </summary>
	public override void Unbind()
	{
        base.Unbind();

        _RelationshipsProperty.CollectionChanged -= RelationshipsCollectionChanged;
	}
	
	/// <summary>
	/// Only Relationships is flagged serializable and custom-serializable; the three scalars are
	/// registered with every flag false.
	/// </summary>
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);

 		list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, 
		                                 /*IsSerializable*/       false, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_DistrictIdProperty, 
		                                 /*IsSerializable*/       false, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_PreviousReputationProperty, 
		                                 /*IsSerializable*/       false, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_RelationshipsProperty, 
		                                 /*IsSerializable*/       true, 
										 /*IsCustomSerializable*/ true,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);

	}

	/// <summary>
	/// Links each added relationship entry back to this notification. OfType skips nulls and
	/// entries of other types, and removed entries keep their pointer.
	/// </summary>
	protected override void RelationshipsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
		foreach (CapturedRelationshipNotificationViewModel view in args.NewItems.OfType<CapturedRelationshipNotificationViewModel>())
        {
            view.ParentCapturedNotification = this;
        }
	}
	

	#endregion
}
