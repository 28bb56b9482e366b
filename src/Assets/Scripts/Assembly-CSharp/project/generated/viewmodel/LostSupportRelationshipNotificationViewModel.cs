/*
 * Holds one relationship row under a lost-support notification: a patron identifier string and a
 * previous influence number, both bindable and serialized under fixed keys. Its parent link is set
 * by LostSupportNotificationViewModel when the row is added to that entry's Relationships
 * collection.
 */
using System.Collections.Generic;

public class LostSupportRelationshipNotificationViewModel : LostSupportRelationshipNotificationViewModelBase
{
		/// <summary>
		/// Plain back-link field, not registered in FillProperties and not serialized, so a row
		/// read back from a stream has no parent until it is added to a Relationships collection.
		/// </summary>
		private LostSupportNotificationViewModel _ParentLostSupportNotification;
	
	// constructors

	public LostSupportRelationshipNotificationViewModel(LostSupportRelationshipNotificationControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	
	public LostSupportRelationshipNotificationViewModel() : base() { }

	// properties

	public virtual P<string> PatronIdentifierProperty
	{
		get { return _PatronIdentifierProperty; }
	}
	
	public virtual string PatronIdentifier
	{
		get { return _PatronIdentifierProperty.Value; }
		set { _PatronIdentifierProperty.Value = value; }
	}
	
	public virtual P<int> PreviousInfluenceProperty
	{
		get { return _PreviousInfluenceProperty; }
	}
	
	public virtual int PreviousInfluence
	{
		get { return _PreviousInfluenceProperty.Value; }
		set { _PreviousInfluenceProperty.Value = value; }
	}
	
	public virtual LostSupportNotificationViewModel ParentLostSupportNotification
	{
		get { return _ParentLostSupportNotification; }
		set { _ParentLostSupportNotification = value; }
	}
	
	// methods

	protected override void WireCommands(Controller controller)
	{
		
	}

	// serialization methods
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// These keys must match the ones Read asks for, since each value is fetched back by name.
		stream.SerializeString("PatronIdentifier", PatronIdentifier);
		stream.SerializeInt("PreviousInfluence", PreviousInfluence);
	}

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
	
	//Fill lists of properties
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_PatronIdentifierProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PreviousInfluenceProperty, false, false, false, false));
	}

	//fill lists of commands
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}
}
