using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Linq.Expressions;


/// <summary>
/// Holds a district, a candidate, a previous reputation and a collection of relationship
/// notifications. Each item in the collection points back here.
/// </summary>
public class PopularNotificationViewModel : PopularNotificationViewModelBase
{
	#region Variables

    /// <summary>Private field to hold the parent NotificationCenter</summary>
    private NotificationCenterViewModel _ParentNotificationCenter;

	#endregion

    #region Constructors

    /// <summary>
    /// Default constructor for PopularNotificationViewModel
    /// </summary>
    public PopularNotificationViewModel(PopularNotificationControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    /// <summary>
    /// (De)Serialization constructor for PopularNotificationViewModel
    /// </summary>
    public PopularNotificationViewModel()
    {
    }

    #endregion

    #region Properties

    public virtual P<string> DistrictIdProperty
    {
        get { return _DistrictIdProperty; }
    }

    public virtual string DistrictId
    {
        get { return _DistrictIdProperty.Value; }
        set { _DistrictIdProperty.Value = value; }
    }

    public virtual P<string> CandidateIdProperty
    {
        get { return _CandidateIdProperty; }
    }

    public virtual string CandidateId
    {
        get { return _CandidateIdProperty.Value; }
        set { _CandidateIdProperty.Value = value; }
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

    /// <summary>
    /// The collection has a getter only. Read clears and refills this same instance rather than
    /// replacing it.
    /// </summary>
    public virtual ModelCollection<PopularRelationshipNotificationViewModel> Relationships
    {
        get { return _RelationshipsProperty; }
    }

    public virtual NotificationCenterViewModel ParentNotificationCenter
    {
        get { return _ParentNotificationCenter; }
        set { _ParentNotificationCenter = value; }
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
        base.Write(stream);
        stream.SerializeString("DistrictId", DistrictId);
        stream.SerializeString("CandidateId", CandidateId);
        stream.SerializeInt("PreviousReputation", PreviousReputation);
        // Relationships are written only in deep mode. Shallow streams skip the collection
        // entirely.
        if (stream.DeepSerialize)
            stream.SerializeArray<PopularRelationshipNotificationViewModel>("Relationships", Relationships);
    }

    /// <summary>
    /// Deserializes from the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for deserialization</param>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        DistrictId = stream.DeserializeString("DistrictId");
        CandidateId = stream.DeserializeString("CandidateId");
        PreviousReputation = stream.DeserializeInt("PreviousReputation");
        if (stream.DeepSerialize)
        {
            // Clearing first makes the loaded items replace the current ones instead of being
            // appended. In shallow mode the collection is left untouched.
            Relationships.Clear();
            Relationships.AddRange(stream.DeserializeObjectArray<PopularRelationshipNotificationViewModel>("Relationships"));
        }
    }

    /// <summary>
    /// Overriden to perform unbinding operations
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
        // Removes the handler that sets ParentPopularNotification, so items added after unbinding
        // get no back-link.
        _RelationshipsProperty.CollectionChanged -= RelationshipsCollectionChanged;
    }

    /// <summary>
    /// This method provides the descriptions of all of the PopularNotification's properties
    /// </summary>
    /// <param name="list">The list of property descriptions to add to.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_DistrictIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PreviousReputationProperty, false, false, false, false));
        // The second flag is set only for this collection property.
        list.Add(new ViewModelPropertyInfo(_RelationshipsProperty, true, true, false, false));
    }

    /// <summary>
    /// This method provides the descriptions of all of the PopularNotification's commands
    /// </summary>
    /// <param name="list">The list of command descriptions to add to.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void RelationshipsCollectionChanged(NotifyCollectionChangedEventArgs args)
    {
        // OfType skips any entries in NewItems that are not relationship notifications. Each
        // remaining item gets this instance as its parent.
        foreach (PopularRelationshipNotificationViewModel item in args.NewItems.OfType<PopularRelationshipNotificationViewModel>())
        {
            item.ParentPopularNotification = this;
        }
    }

    #endregion
}
