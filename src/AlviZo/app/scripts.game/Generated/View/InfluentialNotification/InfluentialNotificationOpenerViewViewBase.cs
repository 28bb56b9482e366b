/*
 * Requests its model through InfluentialNotificationController and adds no bindings beyond those
 * InfluentialNotificationViewBase sets up.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class InfluentialNotificationOpenerViewViewBase : InfluentialNotificationViewBase {
    public InfluentialNotificationOpenerViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< InfluentialNotificationController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
