/*
 * Requests its view model through the PeoplePowerController resolved from GameManager.Container,
 * and Bind just runs PeoplePowerViewBase's bindings without adding any command or property hooks.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class PeoplePowerActionResolverViewViewBase : PeoplePowerViewBase {
    public PeoplePowerActionResolverViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< PeoplePowerController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
