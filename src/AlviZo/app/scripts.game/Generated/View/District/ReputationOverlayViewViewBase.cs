/*
 * District view on DistrictController's model that, when _BindReputationChangedSignal is true,
 * routes the integer ReputationChangedSignal property to ReputationChangedSignalChanged.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ReputationOverlayViewViewBase : DistrictViewBase {
    [UFToggleGroup("ReputationChangedSignal")]
    [HideInInspector]
    [UFRequireInstanceMethod("ReputationChangedSignalChanged")]
    public bool _BindReputationChangedSignal = true;

    public ReputationOverlayViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< DistrictController > ());
    }

    /// <summary>
    /// Gets the new integer each time the binding fires; the body is empty, so a subclass must
    /// override it to respond.
    /// </summary>
    public virtual void ReputationChangedSignalChanged (int value) {
    }

    public override void Bind () {
        base.Bind ();
        if (_BindReputationChangedSignal) {
            ViewBindings.BindProperty< int >(this, District._ReputationChangedSignalProperty, ReputationChangedSignalChanged, true);
        }
    }
}
