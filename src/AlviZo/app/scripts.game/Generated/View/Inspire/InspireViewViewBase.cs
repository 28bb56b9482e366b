/*
 * Inspire view whose model comes from InspireController. Unlike the AI variant, Bind can hook two
 * commands after base.Bind: Inspire.DoInspire and Inspire.SetDistrict, each to an empty virtual
 * Executed handler gated by its own flag.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class InspireViewViewBase : InspireViewBase {
    [UFToggleGroup("DoInspire")]
    [HideInInspector]
    public bool _BindDoInspire = true;
    /// <summary>
    /// Independent of _BindDoInspire: turning one flag off leaves the other command's binding in
    /// place.
    /// </summary>
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;

    public InspireViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< InspireController > ());
    }

    public virtual void DoInspireExecuted () {}

    /// <summary>
    /// Runs after SetDistrict executes; empty by default, like DoInspireExecuted.
    /// </summary>
    public virtual void SetDistrictExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoInspire) {
            ViewBindings.BindCommandExecuted(this, Inspire.DoInspire, DoInspireExecuted);
        }
        if (_BindSetDistrict) {
            ViewBindings.BindCommandExecuted(this, Inspire.SetDistrict, SetDistrictExecuted);
        }
    }
}
