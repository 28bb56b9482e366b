/*
 * Despite its name, builds on NotificationCenterViewBase with a model from
 * NotificationCenterController, and binds nothing of its own.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class FundsDepletedNotificationViewViewBase : NotificationCenterViewBase {
    public FundsDepletedNotificationViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< NotificationCenterController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
