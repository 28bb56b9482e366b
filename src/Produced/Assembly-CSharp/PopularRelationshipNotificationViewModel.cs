using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


/// <summary>
/// One entry in a PopularNotificationViewModel's Relationships collection: a patron identifier with
/// a previous influence value.
/// </summary>
public class PopularRelationshipNotificationViewModel : PopularRelationshipNotificationViewModelBase
{
	#region Variables

    /// <summary>Private field to hold the parent PopularNotification</summary>
    private PopularNotificationViewModel _ParentPopularNotification;

	#endregion

    #region Constructors

    /// <summary>
    /// Default constructor for PopularRelationshipNotificationViewModel
    /// </summary>
    public PopularRelationshipNotificationViewModel(PopularRelationshipNotificationControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    /// <summary>
    /// (De)Serialization constructor for PopularRelationshipNotificationViewModel
    /// </summary>
    public PopularRelationshipNotificationViewModel()
    {
    }

    #endregion

    #region Properties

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

    /// <summary>
    /// Set by the parent's RelationshipsCollectionChanged handler when the item is added. It is not
    /// serialized, so a freshly read item has no parent until it is added to a collection.
    /// </summary>
    public virtual PopularNotificationViewModel ParentPopularNotification
    {
        get { return _ParentPopularNotification; }
        set { _ParentPopularNotification = value; }
    }

    #endregion

    #region Methods

    protected override void WireCommands(Controller controller)
    {
    }

    /// <summary>
    /// Serializes to the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for serialization</param>
    public override void Write(ISerializerStream stream)
    {
        // Base fields are written first. Read calls base.Read first to match.
        base.Write(stream);
        stream.SerializeString("PatronIdentifier", PatronIdentifier);
        stream.SerializeInt("PreviousInfluence", PreviousInfluence);
    }

    /// <summary>
    /// Deserializes from the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for deserialization</param>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        PatronIdentifier = stream.DeserializeString("PatronIdentifier");
        // These keys must match the ones Write uses for the same values.
        PreviousInfluence = stream.DeserializeInt("PreviousInfluence");
    }

    /// <summary>
    /// Overriden to perform unbinding operations
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// This method provides the descriptions of all of the PopularRelationshipNotification's properties
    /// </summary>
    /// <param name="list">The list of property descriptions to add to.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Both flags stay false for these plain string and int values.
        list.Add(new ViewModelPropertyInfo(_PatronIdentifierProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PreviousInfluenceProperty, false, false, false, false));
    }

    /// <summary>
    /// This method provides the descriptions of all of the PopularRelationshipNotification's commands
    /// </summary>
    /// <param name="list">The list of command descriptions to add to.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    #endregion
}
