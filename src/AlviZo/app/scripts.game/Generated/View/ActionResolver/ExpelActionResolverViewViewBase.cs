/*
 * Pairs an ExpelViewBase view with the ExpelController resolved from GameManager.Container and
 * adds no bindings of its own beyond the base ones.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ExpelActionResolverViewViewBase : ExpelViewBase {
    public ExpelActionResolverViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< ExpelController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
