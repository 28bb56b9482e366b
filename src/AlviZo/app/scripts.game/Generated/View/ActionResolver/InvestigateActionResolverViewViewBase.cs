/*
 * Requests its view model through the InvestigateController resolved from GameManager.Container,
 * and Bind just runs InvestigateViewBase's bindings without adding any command or property hooks.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class InvestigateActionResolverViewViewBase : InvestigateViewBase {
    public InvestigateActionResolverViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< InvestigateController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
