/*
 * District view that takes its model from DistrictController and, when _BindLastUpdatedConcern is
 * true, forwards the string LastUpdatedConcern property to LastUpdatedConcernChanged.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ConcernsOverlayViewViewBase : DistrictViewBase {
    [UFToggleGroup("LastUpdatedConcern")]
    [HideInInspector]
    [UFRequireInstanceMethod("LastUpdatedConcernChanged")]
    public bool _BindLastUpdatedConcern = true;

    public ConcernsOverlayViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< DistrictController > ());
    }

    /// <summary>
    /// Receives each LastUpdatedConcern string; left empty, so without an override the binding is
    /// registered but changes nothing on screen.
    /// </summary>
    public virtual void LastUpdatedConcernChanged (string value) {
    }

    public override void Bind () {
        base.Bind ();
        if (_BindLastUpdatedConcern) {
            ViewBindings.BindProperty< string >(this, District._LastUpdatedConcernProperty, LastUpdatedConcernChanged, true);
        }
    }
}
