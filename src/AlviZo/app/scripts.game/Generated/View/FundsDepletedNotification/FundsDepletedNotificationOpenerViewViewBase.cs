/*
 * Requests its model through FundsDepletedNotificationController, not the notification center, and
 * adds no bindings beyond FundsDepletedNotificationViewBase.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class FundsDepletedNotificationOpenerViewViewBase : FundsDepletedNotificationViewBase {
    public FundsDepletedNotificationOpenerViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< FundsDepletedNotificationController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
