/*
 * Requests its model through LeadingNotificationController and binds only what
 * LeadingNotificationViewBase binds.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class LeadingNotificationOpenerViewViewBase : LeadingNotificationViewBase {
    public LeadingNotificationOpenerViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< LeadingNotificationController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
