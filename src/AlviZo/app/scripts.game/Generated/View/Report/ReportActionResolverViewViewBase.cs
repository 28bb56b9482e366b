/*
 * Takes its model from the container's ReportController and relies only on ReportViewBase's
 * bindings.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ReportActionResolverViewViewBase : ReportViewBase {
    public ReportActionResolverViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< ReportController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
