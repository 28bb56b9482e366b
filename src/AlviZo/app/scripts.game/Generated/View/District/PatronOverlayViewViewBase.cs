/*
 * District view that takes its model from DistrictController and, when _BindLastUpdatedPatron is
 * true, forwards the string LastUpdatedPatron property to LastUpdatedPatronChanged.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class PatronOverlayViewViewBase : DistrictViewBase {
    [UFToggleGroup("LastUpdatedPatron")]
    [HideInInspector]
    [UFRequireInstanceMethod("LastUpdatedPatronChanged")]
    public bool _BindLastUpdatedPatron = true;

    public PatronOverlayViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< DistrictController > ());
    }

    /// <summary>
    /// Receives each LastUpdatedPatron string; empty here, so only a subclass override turns the
    /// binding into visible behaviour.
    /// </summary>
    public virtual void LastUpdatedPatronChanged (string value) {
    }

    public override void Bind () {
        base.Bind ();
        if (_BindLastUpdatedPatron) {
            ViewBindings.BindProperty< string >(this, District._LastUpdatedPatronProperty, LastUpdatedPatronChanged, true);
        }
    }
}
