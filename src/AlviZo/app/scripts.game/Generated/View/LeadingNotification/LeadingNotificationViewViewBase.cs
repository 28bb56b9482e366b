using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Merge;
using Brinolor.Utility;
using Random = UnityEngine.Random;
using RootMotion.FinalIK;

public class LeadingNotificationViewViewBase : NotificationCenterViewBase {
    public LeadingNotificationViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< NotificationCenterController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
