/*
 * Requests a DistrictController-backed view model for a DistrictViewBase view and adds no bindings
 * of its own in Bind.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class PopulationOverlayViewViewBase : DistrictViewBase {
    public PopulationOverlayViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< DistrictController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
