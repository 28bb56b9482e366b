/*
 * A view model for one action notification: the candidate name, avatar, action name, district id,
 * text and notification type behind it. Each value has a property object, listed in
 * FillProperties, and a plain accessor that reads or writes that object's Value. Write and Read
 * move the six values by string key, with Type stored as an integer. The parent notification
 * center link is a plain field, so it is neither serialized nor listed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActionNotificationViewModel : ActionNotificationViewModelBase
{

    /// <summary>
    /// Plain back-reference, so it is not saved by Write, not restored by Read and not listed in
    /// FillProperties; this class never sets it.
    /// </summary>
    NotificationCenterViewModel _ParentNotificationCenter;

    /// <summary>
    /// Passes the controller and the initialize flag straight to the base constructor.
    /// </summary>
    public ActionNotificationViewModel(ActionNotificationControllerBase controller, Boolean initialize = true) : base(controller, initialize)
    {
    }
    public ActionNotificationViewModel()
    {
    }

    public virtual P<String> CandidateNameProperty
    {
        get { return _CandidateNameProperty; }
    }
    public virtual String CandidateName
    {
        get { return _CandidateNameProperty.Value; }
        set { _CandidateNameProperty.Value = value; }
    }
    public virtual P<String> CharacterAvatarProperty
    {
        get { return _CharacterAvatarProperty; }
    }
    public virtual String CharacterAvatar
    {
        get { return _CharacterAvatarProperty.Value; }
        set { _CharacterAvatarProperty.Value = value; }
    }

    public virtual P<String> ActionNameProperty
    {
        get { return _ActionNameProperty; }
    }
    public virtual String ActionName
    {
        get { return _ActionNameProperty.Value; }
        set { _ActionNameProperty.Value = value; }
    }
    public virtual P<String> DistrictIdProperty
    {
        get { return _DistrictIdProperty; }
    }
    public virtual String DistrictId
    {
        get { return _DistrictIdProperty.Value; }
        set { _DistrictIdProperty.Value = value; }
    }
    public virtual P<String> TextProperty
    {
        get { return _TextProperty; }
    }
    public virtual String Text
    {
        get { return _TextProperty.Value; }
        set { _TextProperty.Value = value; }
    }
    public virtual P<NotificationType> TypeProperty
    {
        get { return _TypeProperty; }
    }
    /// <summary>
    /// Write saves this enum as its Int32 value and Read casts it back, so renumbering
    /// NotificationType members changes what saved data reads back as.
    /// </summary>
    public virtual NotificationType Type
    {
        get { return _TypeProperty.Value; }
        set { _TypeProperty.Value = value; }
    }

    public virtual NotificationCenterViewModel ParentNotificationCenter
    {
        get
        {
            return _ParentNotificationCenter;
        }

        set
        {
            _ParentNotificationCenter = value;
        }
    }

    /// <summary>
    /// This view model has no commands, so there is nothing to bind to the controller.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
        
    }

    /// <summary>
    /// Base data goes first, then six keyed values; Read must use the same keys, and every key here
    /// has a matching read.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("CandidateName", this.CandidateName);
        stream.SerializeString("CharacterAvatar", this.CharacterAvatar);
        stream.SerializeString("ActionName", this.ActionName);
        stream.SerializeString("DistrictId", this.DistrictId);
        stream.SerializeString("Text", this.Text);
        stream.SerializeInt("Type", (Int32)this.Type);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Each value is set through its accessor, so it goes into the same property object Write
        // read from.
        this.CandidateName = stream.DeserializeString("CandidateName");
        this.CharacterAvatar = stream.DeserializeString("CharacterAvatar");
        this.ActionName = stream.DeserializeString("ActionName");
        this.DistrictId = stream.DeserializeString("DistrictId");
        this.Text = stream.DeserializeString("Text");
        this.Type = (NotificationType)stream.DeserializeInt("Type");
    }

    public override void Unbind()
    {
        base.Unbind();
        
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CandidateNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CharacterAvatarProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ActionNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DistrictIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TextProperty, false, false, false, false));
        // Type is the only property here with the fourth flag set to true.
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
