/*
 * A notification view model that records the outcome of one district acquisition attempt. It
 * stores the district and candidate ids, the reputations of the candidate and the opponent,
 * whether the attempt was won, and whether full ownership changed. Each value lives in an
 * observable `P<T>` held by the base class, and the plain getters and setters read and write that
 * holder's `Value`. Write and Read copy the six values to and from a serializer stream under fixed
 * keys, and FillProperties registers the same six holders for binding.
 */
using System.Collections.Generic;
using UnityEngine;

public class DistrictAcquisitionNotificationViewModel : DistrictAcquisitionNotificationViewModelBase
{
    /// <summary>
    /// Back-reference to the owning notification center. It is neither serialized nor registered in
    /// FillProperties, so after a Read it stays whatever was set in memory.
    /// </summary>
    NotificationCenterViewModel _ParentNotificationCenter;


    public DistrictAcquisitionNotificationViewModel (DistrictAcquisitionNotificationControllerBase controller, bool initialize = true)
        : base (controller, initialize)
    { }

    public DistrictAcquisitionNotificationViewModel ()
    {}

    /// <summary>
    /// Returns the observable holder itself, so bindings can subscribe to changes; DistrictId below
    /// is only a shortcut to its Value.
    /// </summary>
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

    public virtual P<int> CandidateReputationProperty
    { get { return _CandidateReputationProperty; } }

    public virtual int CandidateReputation
    {
        get { return _CandidateReputationProperty.Value; }
        set { _CandidateReputationProperty.Value = value; }
    }

    public virtual P<int> OpponentReputationProperty
    { get { return _OpponentReputationProperty; } }

    public virtual int OpponentReputation
    {
        get { return _OpponentReputationProperty.Value; }
        set { _OpponentReputationProperty.Value = value; }
    }

    public virtual P<bool> WonProperty
    { get { return _WonProperty; } }

    public virtual bool Won
    {
        get { return _WonProperty.Value; }
        set { _WonProperty.Value = value; }
    }

    public virtual P<bool> FullyOwnedChangedProperty
    { get { return _FullyOwnedChangedProperty; } }

    public virtual bool FullyOwnedChanged
    {
        get { return _FullyOwnedChangedProperty.Value; }
        set { _FullyOwnedChangedProperty.Value = value; }
    }

    public virtual NotificationCenterViewModel ParentNotificationCenter
    {
        get { return _ParentNotificationCenter; }
        set { _ParentNotificationCenter = value; }
    }




    /// <summary>
    /// Nothing is wired because this view model exposes no commands.
    /// </summary>
    protected override void WireCommands (Controller controller)
    {}

    /// <summary>
    /// Each key written here must be the same string that Read uses, or the value comes back as the
    /// stream's default. The base fields go first, then the six values.
    /// </summary>
    public override void Write (ISerializerStream stream)
    {
        base.Write (stream);

        stream.SerializeString ("DistrictId", DistrictId);
        stream.SerializeString ("CandidateId", CandidateId);
        stream.SerializeInt ("CandidateReputation", CandidateReputation);
        stream.SerializeInt ("OpponentReputation", OpponentReputation);
        stream.SerializeBool ("Won", Won);
        stream.SerializeBool ("FullyOwnedChanged", FullyOwnedChanged);
    }

    /// <summary>
    /// Assigns through the public setters, so every restored value goes through its `P&lt;T&gt;`
    /// holder just as a live edit would.
    /// </summary>
    public override void Read (ISerializerStream stream)
    {
        base.Read (stream);

        DistrictId = stream.DeserializeString ("DistrictId");
        CandidateId = stream.DeserializeString ("CandidateId");
        CandidateReputation = stream.DeserializeInt ("CandidateReputation");
        OpponentReputation = stream.DeserializeInt ("OpponentReputation");
        Won = stream.DeserializeBool ("Won");
        FullyOwnedChanged = stream.DeserializeBool ("FullyOwnedChanged");
    }

    public override void Unbind ()
    {
        base.Unbind ();
    }

    /// <summary>
    /// Registers all six holders with every flag false. The object and collection properties in the
    /// other view models pass true for the first flag, and this file has none of those.
    /// </summary>
    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        base.FillProperties (list);

        list.Add (new ViewModelPropertyInfo (_DistrictIdProperty, false, false, false, false));

        list.Add (new ViewModelPropertyInfo (_CandidateIdProperty, false, false, false, false));

        list.Add (new ViewModelPropertyInfo (_CandidateReputationProperty, false, false, false, false));

        list.Add (new ViewModelPropertyInfo (_OpponentReputationProperty, false, false, false, false));

        list.Add (new ViewModelPropertyInfo (_WonProperty, false, false, false, false));

        list.Add (new ViewModelPropertyInfo (_FullyOwnedChangedProperty, false, false, false, false));
    }

    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        base.FillCommands (list);
    }
}
