/*
 * Holds, for one patron identified by PatronIdentifier, the influence value from before a district
 * capture, as an entry in a CapturedNotificationViewModel's Relationships collection. It has no
 * commands or collections. Its only link is the ParentCapturedNotification back-reference, which
 * the owner's collection handler assigns when the entry is added.
 */
using System.Collections.Generic;
using UnityEngine;

#region Usings


#endregion

public class CapturedRelationshipNotificationViewModel : CapturedRelationshipNotificationViewModelBase
{
	/// <summary>
	/// Set only through ParentCapturedNotification; Write does not write it.
	/// </summary>
	private CapturedNotificationViewModel _ParentCapturedNotification;
	
	public CapturedRelationshipNotificationViewModel(CapturedRelationshipNotificationControllerBase controller, bool initialize = true) : base(controller, initialize)
	{
		
	}
	public CapturedRelationshipNotificationViewModel()
	{
	}
	
	#region API
	#endregion
	
	public virtual P<string> PatronIdentifierProperty { get { return _PatronIdentifierProperty; } }
	
	/// <summary>
	/// Can return null
	/// </summary>
	public virtual string PatronIdentifier
	{
		get
		{
			return _PatronIdentifierProperty.Value;
		}
		set
		{
			_PatronIdentifierProperty.Value = value;
			
		}
	}
	public virtual P<int> PreviousInfluenceProperty { get { return _PreviousInfluenceProperty; } }
	
	public virtual int PreviousInfluence
	{
		get
		{
			return _PreviousInfluenceProperty.Value;
		}
		set
		{
			_PreviousInfluenceProperty.Value = value;
			
		}
	}
	
	public virtual CapturedNotificationViewModel ParentCapturedNotification
	{
		get {return _ParentCapturedNotification;}
		set {_ParentCapturedNotification=value;}
	}
	

	# region Binding

	protected override void WireCommands(Controller controller)
	{
	}

	# endregion

	#region Serialization

	/// <summary>
	/// Both scalars are written after the base's data whatever the DeepSerialize setting, under
	/// keys that Read must match.
	/// </summary>
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		stream.SerializeString("PatronIdentifier", PatronIdentifier);
		
		stream.SerializeInt("PreviousInfluence", PreviousInfluence);
		

	}

	/// <summary>
	/// Reads in the same order as Write and assigns through the public setters.
	/// </summary>
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		PatronIdentifier = stream.DeserializeString("PatronIdentifier");
		
		PreviousInfluence = stream.DeserializeInt("PreviousInfluence");
		

	}

	public override void Unbind()
	{
        base.Unbind();
	}
	
	/// <summary>
	/// Both scalars are registered with every flag false; Write and Read serialize them explicitly.
	/// </summary>
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);

 		list.Add(new ViewModelPropertyInfo(_PatronIdentifierProperty, 
		                                 /*IsSerializable*/       false, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

 		list.Add(new ViewModelPropertyInfo(_PreviousInfluenceProperty, 
		                                 /*IsSerializable*/       false, 
										 /*IsCustomSerializable*/ false,
										 /*IsReadOnly*/           false, 
										 /*IsDataList*/           false));

	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);

	}
	

	#endregion
}
