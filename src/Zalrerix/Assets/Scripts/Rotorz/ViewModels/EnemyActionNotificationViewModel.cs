/*
 * A notification view model with no data or commands of its own; Write, Read and FillProperties
 * add nothing beyond the base class, and only the parent notification center is held here.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyActionNotificationViewModel : EnemyActionNotificationViewModelBase
{
    /// <summary>
    /// In-memory back-reference to the owning notification center; it is not serialized.
    /// </summary>
    NotificationCenterViewModel _ParentNotificationCenter;


    public EnemyActionNotificationViewModel (EnemyActionNotificationControllerBase controller, bool initialize = true)
        : base (controller, initialize)
    { }

    public EnemyActionNotificationViewModel ()
    {}


    public virtual NotificationCenterViewModel ParentNotificationCenter
    {
        get { return _ParentNotificationCenter; }
        set { _ParentNotificationCenter = value; }
    }




    protected override void WireCommands (Controller controller)
    {}

    /// <summary>
    /// Only the base class's data is written, because this notification defines no fields of its
    /// own.
    /// </summary>
    public override void Write (ISerializerStream stream)
    {
        base.Write (stream);

    }

    public override void Read (ISerializerStream stream)
    {
        base.Read (stream);

    }

    public override void Unbind ()
    {
        base.Unbind ();
    }

    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        base.FillProperties (list);
    }

    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        base.FillCommands (list);
    }
}
