/*
 * A notification view model that records which candidate's funds ran out in which district, as two
 * observable string ids held by the base class. The ids are copied to and from a serializer stream
 * under fixed keys and registered for binding, and there are no commands. The parent notification
 * center is kept only in memory.
 */
using System.Collections.Generic;
using UnityEngine;

public class FundsDepletedNotificationViewModel : FundsDepletedNotificationViewModelBase
{
    /// <summary>
    /// Back-reference to the owning notification center. It is neither serialized nor registered,
    /// so a Read does not restore it.
    /// </summary>
    NotificationCenterViewModel _ParentNotificationCenter;


    public FundsDepletedNotificationViewModel (FundsDepletedNotificationControllerBase controller, bool initialize = true)
        : base (controller, initialize)
    { }

    public FundsDepletedNotificationViewModel ()
    {}

    public virtual P<string> DistrictIdProperty
    { get { return _DistrictIdProperty; } }

    public virtual string DistrictId
    {
        get { return _DistrictIdProperty.Value; }
        set { _DistrictIdProperty.Value = value; }
    }

    public virtual P<string> CandidateIdProperty
    { get { return _CandidateIdProperty; } }

    public virtual string CandidateId
    {
        get { return _CandidateIdProperty.Value; }
        set { _CandidateIdProperty.Value = value; }
    }

    public virtual NotificationCenterViewModel ParentNotificationCenter
    {
        get { return _ParentNotificationCenter; }
        set { _ParentNotificationCenter = value; }
    }




    protected override void WireCommands (Controller controller)
    {}

    /// <summary>
    /// The keys written here must match those used in Read. Both ids are written even when null;
    /// how the stream handles null is up to the stream.
    /// </summary>
    public override void Write (ISerializerStream stream)
    {
        base.Write (stream);

        stream.SerializeString ("DistrictId", DistrictId);
        stream.SerializeString ("CandidateId", CandidateId);
    }

    public override void Read (ISerializerStream stream)
    {
        base.Read (stream);

        DistrictId = stream.DeserializeString ("DistrictId");
        CandidateId = stream.DeserializeString ("CandidateId");
    }

    public override void Unbind ()
    {
        base.Unbind ();
    }

    /// <summary>
    /// Registers both id holders as plain values with every flag false.
    /// </summary>
    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        base.FillProperties (list);

        list.Add (new ViewModelPropertyInfo (_DistrictIdProperty, false, false, false, false));

        list.Add (new ViewModelPropertyInfo (_CandidateIdProperty, false, false, false, false));
    }

    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        base.FillCommands (list);
    }
}
