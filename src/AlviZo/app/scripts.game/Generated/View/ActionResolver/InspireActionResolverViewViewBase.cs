/*
 * Supplies an InspireViewBase view with a view model requested for the container's
 * InspireController; Bind only defers to the base class, so nothing extra is bound here.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class InspireActionResolverViewViewBase : InspireViewBase {
    public InspireActionResolverViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< InspireController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
