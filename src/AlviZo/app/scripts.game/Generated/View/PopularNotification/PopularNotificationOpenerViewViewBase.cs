using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class PopularNotificationOpenerViewViewBase : PopularNotificationViewBase {
    public PopularNotificationOpenerViewViewBase () {
    }

    /// <summary>
    /// The opener resolves PopularNotificationController, while its notification view uses
    /// NotificationCenterController.
    /// </summary>
    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< PopularNotificationController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
