using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


/// <summary>
/// View model with a candidate id and a district id. It has no commands of its own.
/// </summary>
public class OpponentEventNotificationViewModel : OpponentEventNotificationViewModelBase
{
	#region Variables

    /// <summary>Private field to hold the parent NotificationCenter</summary>
    private NotificationCenterViewModel _ParentNotificationCenter;

	#endregion

    #region Constructors

    /// <summary>
    /// Default constructor for OpponentEventNotificationViewModel
    /// </summary>
    public OpponentEventNotificationViewModel(OpponentEventNotificationControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    /// <summary>
    /// (De)Serialization constructor for OpponentEventNotificationViewModel
    /// </summary>
    public OpponentEventNotificationViewModel()
    {
    }

    #endregion

    #region Properties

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

    /// <summary>
    /// This is a plain field with no change notification. Write does not save it, so Read leaves it
    /// as it was until the owner sets it again.
    /// </summary>
    public virtual NotificationCenterViewModel ParentNotificationCenter
    {
        get { return _ParentNotificationCenter; }
        set { _ParentNotificationCenter = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// There are no commands to bind, so the controller is not used here and FillCommands adds
    /// nothing.
    /// </summary>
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
        stream.SerializeString("CandidateId", CandidateId);
        stream.SerializeString("DistrictId", DistrictId);
    }

    /// <summary>
    /// Deserializes from the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for deserialization</param>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // These keys must match the ones Write uses for the same values.
        CandidateId = stream.DeserializeString("CandidateId");
        DistrictId = stream.DeserializeString("DistrictId");
    }

    /// <summary>
    /// Overriden to perform unbinding operations
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// This method provides the descriptions of all of the OpponentEventNotification's properties
    /// </summary>
    /// <param name="list">The list of property descriptions to add to.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Both flags stay false for plain string values.
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DistrictIdProperty, false, false, false, false));
    }

    /// <summary>
    /// This method provides the descriptions of all of the OpponentEventNotification's commands
    /// </summary>
    /// <param name="list">The list of command descriptions to add to.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    #endregion
}
